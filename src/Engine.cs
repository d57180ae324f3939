/*
 * Runs one halfpipe round: it follows the rider with the camera, drains a time gauge and scores
 * the rider's turns through delegates it hooks onto purplz. Start freezes the rider, then
 * startGame either begins play or, while the static isFtu flag is still true, runs the tutorial
 * chain startFtu, startFtuTurn and endFtu. That chain pauses time with Time.timeScale = 0 and
 * moves on from clicks seen in Update. The state string, set in that order, decides which click
 * Update acts on. When the rider loses, endGame hands the score on and destroys this object.
 */
using UnityEngine;
using Holoville.HOTween;

public class Engine : MonoBehaviour {


    public PurplzScript purplz;
    public SpriteRenderer moon;
    public GameObject back;

    public float posMoonBase = 10;
    public float posMoonEnd = 10;
    public float posBackEnd = 5.5f;
    public float posBackBase;

    public UILabel scoreTxt;

    private float posCameraMax = 17;

    private bool isStarted = false;

    private string state;

    public int score = 0;

    public int combo = 1;

    public GameObject comboSprite;

    public UISprite jauge;
    public UISprite warning;
    /// <summary>
    /// Deadline in fixed time at which the gauge is empty; a full gauge is timeJauge seconds ahead
    /// of Time.fixedTime.
    /// </summary>
    private float scaleJauge;
    private int timeJauge = 15;
    /// <summary>
    /// Seconds of refill per combo step, lowered by onTurn as the score grows.
    /// </summary>
    private float ratioJauge = 1; 

    // ftu
    public GameObject FtuTurn;
    public GameObject FtuSwipe;
    /// <summary>
    /// Static, so it outlives this instance: once startFtu clears it, later games in the same run
    /// skip the tutorial.
    /// </summary>
    public static bool isFtu = true;

	void Start () {
        purplz.rigidbody2D.isKinematic = true;
        purplz.enabled = false;
        Invoke("startGame",0.6f);

        transform.FindChild("halfPipe/back").renderer.sortingLayerName = "back";
        transform.FindChild("background/EndSky").renderer.sortingLayerName = "back";

        purplz.MyLoseDelegate = onLoseGame;
        purplz.MyTurnDelegate = onTurn;
        purplz.MyFallDelegate= onFall;

        state = "beforeFtu";

	}


    private void onLoseGame () {

        // Unhooking here means a later loss notification no longer reaches this method, so endGame
        // is scheduled once.
        purplz.MyLoseDelegate = null;
		Invoke("endGame",2f);
        

		
    }

    

    private void onFall() {
        combo = 1;
    }

    
     void startGame () {

        if(!isFtu) {
            isStarted = true;
            purplz.rigidbody2D.isKinematic = false;
            purplz.enabled = true;
            purplz.rigidbody2D.AddForce(new Vector2(0,-20),ForceMode2D.Impulse);        
            scaleJauge = Time.fixedTime + timeJauge;
        }
        else {
            // Tutorial path: the rider gets the same push but stays disabled until endFtu, and the
            // gauge is not started yet.
            Invoke("startFtu",0.2f);
            purplz.rigidbody2D.isKinematic = false;
            purplz.rigidbody2D.AddForce(new Vector2(0,-20),ForceMode2D.Impulse);
        }
       

    }
    
    void startFtu () {
        isFtu = false;
        AudioEngine.Instance.StopSound(Sounds.HALFPIPE3);
        
        Time.timeScale = 0;
        state = "ftuSwipe";
        FtuSwipe.gameObject.SetActive(true);
    }
    

    void FixedUpdate () {

        
        // Camera target follows the rider's height clamped to 0..posCameraMax; a rider at y = 20
        // holds the camera at 17.
        Vector3 pos = new Vector3(0,purplz.transform.localPosition.y,-10);

        
        if(purplz.transform.localPosition.y < 0) {
            pos.y = 0;
        }
        else if(purplz.transform.localPosition.y > posCameraMax) {
            pos.y = posCameraMax;
        }
        float yVelocity = 5.0f;
        Vector3 dampPosition = Camera.main.transform.localPosition;
        dampPosition.y = Mathf.SmoothDamp(dampPosition.y, pos.y, ref yVelocity, 0.02f);
        Camera.main.transform.localPosition =  dampPosition;
        
        if(isStarted) {
            
            // Reads the fill left by the previous step, so the warning lags one step; below 0.3
            // means under 4.5 s left with timeJauge 15.
            if(jauge.fillAmount < 0.3f) {
                warning.gameObject.SetActive(true);
            } 
            else {
                warning.gameObject.SetActive(false);
            }
            // Remaining seconds over timeJauge: 6 s left gives 6/15 = 0.4.
            jauge.fillAmount = (scaleJauge - Time.fixedTime) / timeJauge;
            
            if(jauge.fillAmount <= 0) {

                purplz.isTimeLosing = true;
                
            }
        }
    }
    

    void Update () {
        
        // Update still runs while Time.timeScale is 0, which is why the tutorial clicks are read
        // here and not in FixedUpdate.
        if(state == "ftuSwipe" && Input.GetMouseButtonDown(0)) {
            Time.timeScale = 1;
            AudioEngine.Instance.PlaySound(Sounds.HALFPIPE3);

            state = "endFtuSwipe";
            purplz.rigidbody2D.velocity *= 4;
            // Invoke counts scaled time, so this delay starts counting only because timeScale was
            // set back to 1 above.
            Invoke("startFtuTurn",1.2f);
            FtuSwipe.SetActive(false);
        }
        if(state == "ftuTurn" && Input.GetMouseButtonDown(0)) {
            state = "endFtuTurn";
            onTurn();
            HOTween.To(purplz.purplz.transform, 1.0f, "localEulerAngles", new Vector3(0,0,360f));
            FtuTurn.SetActive(false);
            Time.timeScale = 1;
            purplz.rigidbody2D.gravityScale =1.5f;
            Invoke("endFtu",1);
        }
            
        
    }

    void startFtuTurn() {
        state = "ftuTurn";
        FtuTurn.SetActive(true);
        
        Time.timeScale = 0;
    }

    void endFtu() {
        combo = 1;
        scaleJauge = Time.fixedTime + timeJauge;
        purplz.rigidbody2D.isKinematic = false;
        state = "game";
        Time.timeScale = 1;
        purplz.enabled = true;
        isStarted = true;
    }

 
    void onTurn () {
        

        // Refill uses the ratio set on the previous turn and is capped at a full gauge: combo 3
        // with ratio 0.9 adds 2.7 s, but never more than 15 s ahead of now.
        scaleJauge += (combo*ratioJauge);
        if(scaleJauge > (Time.fixedTime + timeJauge)) {
            scaleJauge = Time.fixedTime+ timeJauge;
        }

        // Ratio is picked from the score before this turn's points; from 100 up no branch matches
        // and the last value, 0.5, stays.
        if(score < 20) { ratioJauge = 1;}
        else if(score < 40) { ratioJauge = 0.9f;}
        else if(score < 60) { ratioJauge = 0.8f;}
        else if(score < 80) { ratioJauge = 0.7f;}            
        else if(score < 90) { ratioJauge = 0.6f;}
        else if(score < 100) { ratioJauge = 0.5f;}

        
        comboSprite.GetComponent<Combo>().setCombo(combo);


        // Combo 1, 2, 3 and 4 give 1, 3, 10 and 50 points, anything higher 100; combo then rises
        // by one until onFall resets it to 1.
        if(combo == 1) {
            AudioEngine.Instance.PlaySound(Sounds.APPLAUSE1);
            score++;
            
        }
        else if(combo == 2) {
            AudioEngine.Instance.PlaySound(Sounds.APPLAUSE2);
            score+=3;
        }
        else if(combo == 3) {
            AudioEngine.Instance.PlaySound(Sounds.APPLAUSE3);
            score+=10;
        }
        else if(combo == 4) {
            AudioEngine.Instance.PlaySound(Sounds.APPLAUSE3);
            score+=50;
        }
        else {
            AudioEngine.Instance.PlaySound(Sounds.APPLAUSE3);
            score+=100;
        }
        combo++;

        // Pads to at least three digits and keeps the last three: 7 shows 007, 1234 shows 234.
        string value = "000" + score.ToString();
        scoreTxt.text = value.Substring(value.Length -3,3);
    }

    

	void endGame() {
		Navigation.EndGame.Call(score);
        Destroy(gameObject);
	}

}
