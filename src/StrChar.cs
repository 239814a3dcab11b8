/*
 * Shows one character as a sprite: a space clears it, digits come from the DigitAtlas, and other
 * characters come upper-cased from the CharAtlas. Setting Value redraws at once. If the lookup
 * throws, as it would with an atlas not yet assigned, the error is caught and Update retries every
 * frame until a lookup succeeds.
 */
using UnityEngine;
using System;

namespace NasuPinball
{
	public class StrChar : LocalSkinStorage
	{
		#region members
		protected CharAtlas charAtlasParent;
		public CharAtlas CharAtlasParent
		{
			get { return charAtlasParent; }
			set { charAtlasParent = value; }
		}
		protected DigitAtlas digitAtlasParent;
		public DigitAtlas DigitAtlasParent
		{
			get { return digitAtlasParent; }
			set { digitAtlasParent = value; }
		}

		public const char nullChar = ' ';
		protected char value = 'A';
		public char Value
		{
			get { return this.value; }
			set { this.value = value; SetSkin(); }
		}
		#endregion

		#region methods

		protected bool updateLater = false;

		void Update()
		{
			if(updateLater)
			{
				UpdateSprite();
			}
		}

		public void SetParents(CharAtlas charAtlas, DigitAtlas digitAtlas)
		{
			charAtlasParent = charAtlas;
			digitAtlasParent = digitAtlas;
		}

		public override void SetSkin(int index = -1)
		{
			if(index < 0)
			{
				index = Game.SkinIndex;
			}
			if (index >= 2)
			{
				index = 1;
			}
			// Without a SpriteRenderer, nothing is drawn and no retry is scheduled.
			if (GetComponent<SpriteRenderer>() != null)
			{
				UpdateSprite();
			}
		}

		private void UpdateSprite()
		{
			try
			{
				GetComponent<SpriteRenderer>().sprite =
						value == nullChar ? null :
						!char.IsDigit(value) ? charAtlasParent.GetSpriteFromChar(char.ToUpper(value)) :
						digitAtlasParent.GetSpriteFromChar(char.ToUpper(value));
				updateLater = false;
			}
			catch
			{
				updateLater = true;
			}
		}

		#endregion
	}
}
