/*
 * Resources paths for sound effects, passed to AudioEngine play calls; the same string becomes the
 * clip cache key and the effect GameObject's name.
 */
using UnityEngine;

public class Sounds
{
    public static string APPLAUSE1 = "Sounds/applause1";
    public static string APPLAUSE2 = "Sounds/applause2";
    public static string APPLAUSE3 = "Sounds/applause3";
    public static string CHUTE = "Sounds/chute1";
    public static string HALFPIPE = "Sounds/halfpipe";
    public static string HALFPIPE2 = "Sounds/halfpipe2";
    public static string HALFPIPE3 = "Sounds/halfpipe3";
    public static string RECEPTION = "Sounds/reception_moyenne";
    public static string RECEPTION_PERFECT = "Sounds/reception_parfaite";
    public static string MISS = "Sounds/miss";
}
