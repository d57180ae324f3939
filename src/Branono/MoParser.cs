/*
 * Reads a GNU gettext .mo catalog stored as a Unity TextAsset into a dictionary from original to
 * translated strings. Init loads the asset's bytes and opens a reader over them. The first
 * Messages access parses the header and both string tables, then caches the dictionary. The magic
 * number decides byte order, and swap flips every later header and table word when the file uses
 * the other endianness. A missing asset or a wrong magic makes Messages return null.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


namespace Branono
{

	public class MoParser : IDisposable
	{

		public MoParser ()
		{
		}
		
		public MoParser (string filePath)
		{
			this.Init (filePath);
		}
		#region end members
		private bool swappedBytes;
		private BinaryReader reader;
		private Stream stream;
		private TextAsset moBytes;
		public const uint MAGIC = 0x950412de;
		public const uint MAGIC_SWAPPED = 0xde120495;
        private Dictionary<string, string> messages;

		uint swap (uint ui)
		{
			// Reverses the four bytes when swappedBytes is set; for example, 0x11223344 becomes
			// 0x44332211.
			return swappedBytes ? ((ui << 24) | ((ui & 0xff00) << 8) | ((ui >> 8) & 0xff00) | (ui >> 24)) : ui;
		}

		public Dictionary<string, string> Messages {
			get {
				if ((((this.messages == null) && (this.stream != null)) && (this.reader != null))) {
					uint tag = this.reader.ReadUInt32 ();
					if (tag != MAGIC && tag != MAGIC_SWAPPED) {
						this.reader.Close ();
						this.reader = null;
						return null;
					}
					this.swappedBytes = tag == MAGIC_SWAPPED;
					uint format = this.swap (this.reader.ReadUInt32 ());
					uint msgCount = this.swap (this.reader.ReadUInt32 ());
					uint originalOffset = this.swap (this.reader.ReadUInt32 ());
					uint translatedOffset = this.swap (this.reader.ReadUInt32 ());
					uint hash_table_size = this.swap (this.reader.ReadUInt32 ());
					uint hash_table_offset = this.swap (this.reader.ReadUInt32 ());
					// Both tables hold msgCount entries at matching indices, so entry n of one
					// pairs with entry n of the other. Dictionary.Add throws on a repeated
					// original string.
					string[] originalStrings = this.GetStrings (msgCount, originalOffset);
					string[] translatedStrings = this.GetStrings (msgCount, translatedOffset);
					Dictionary<string, string> translations = new Dictionary<string, string> (originalStrings.Length);
					int n = 0;
					while ((n < originalStrings.Length)) {
						translations.Add (originalStrings [n], translatedStrings [n]);
						n++;
					}
					this.messages = translations;
				}
				return this.messages;
			}
		}
		
		#endregion
		#region members

		public void Init ()
		{
			this.swappedBytes = false;
			this.stream = null;
			this.Dispose ();
			this.reader = null;
		}
		
		public void Init (string filePath)
		{
			this.Init ();
			moBytes = Resources.Load<TextAsset> (filePath);
			if (moBytes != null) {
				this.stream = new MemoryStream (moBytes.bytes);
				this.reader = new BinaryReader (this.stream);
			}
		}
		
		public void Dispose ()
		{
			if (this.reader != null)
				this.reader.Close ();
		}

		string[] GetStrings (uint numberOfStrings, uint offset)
		{
			List<string> strings = new List<string> ();
			uint i = 0;
			while ((i < numberOfStrings)) {
				// Each table entry is 8 bytes, a length and then an offset, so entry i sits at
				// offset + i*8; for example, i=2 with the table at 28 is read from 44.
				this.stream.Seek ((offset + (i * 8)), SeekOrigin.Begin);
				uint length = this.swap (this.reader.ReadUInt32 ());
				uint stringOffset = this.swap (this.reader.ReadUInt32 ());
				this.stream.Seek (stringOffset, SeekOrigin.Begin);
				byte[] bytes = this.reader.ReadBytes ((int)length);

				// The catalog strings are decoded as UTF-8 so that accented characters are kept.
				strings.Add(System.Text.Encoding.UTF8.GetString(bytes));

				i++;
			}
			return strings.ToArray ();
		}
		#endregion
	}
}
