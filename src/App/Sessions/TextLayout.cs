/*
 * Lays out one line of text as a list of Glyph objects and builds that line's transform matrix.
 * Layout measures each character through the font texture, or uses a width of 1 when there is
 * none, and can widen spaces toward a target width. It stores each glyph's centre as a fraction of
 * the total width, and UpdateLetterPositions turns those fractions into X offsets. UpdateTransform
 * combines the TextBox position, the line index and the optional offset, rotation and scale, then
 * has every glyph recompute its matrix. targetWidth and minCharSpacing carry over between Layout
 * calls, which LayoutAgain relies on; Reset sets them back to zero.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Sessions
{
	public class TextLayout
	{
		// Main attributes
		private DeviceProfile deviceProfile;

		internal TextBox settings;
		
		private int lineIndex = 0;
		
		private string text = null;
		private int letterCount = 0;

		/// <summary>
		/// Set by Layout to (letterCount - 1) / 2, for example 2 for five letters.
		/// </summary>
		private float centerIndex = 0;
		private float averageWidth = 0;
		private float minCharSpacing = 0;

		private float totalWidth = 0;
		private float targetWidth = 0;

		private List<Glyph> letters;

		private bool hasOffset = false;
		private Vector3 offset = Vector3.Zero;
		
		private bool hasRotation = false;
		private Vector3 rotation = Vector3.Zero;
		
		private bool hasScale = false;
		private Vector3 scale = new Vector3(1, 1, 1);
		
		internal Matrix transform;

		internal TextLayout(DeviceProfile profile, TextBox textSettings, int line)
		{
			// Copy references
			deviceProfile = profile;
			settings = textSettings;
			lineIndex = line;

			letters = new List<Glyph>();

			Reset();
		}

		~TextLayout()
		{
			Release();
		}
		
		// Set settings
		public void SetSettings(TextBox newSettings)
		{
			settings = newSettings;

			// Re-parents the glyphs so they follow the new settings object.
			for(int i = 0; i < letterCount; i++)
				letters[i].ChangeParent(this, newSettings);
		}

		// Reset
		public void Reset()
		{
			letterCount = 0;
			
			centerIndex = 0;
			totalWidth = averageWidth = targetWidth = 0;
			minCharSpacing = 0;
			
			offset = Vector3.Zero;
			hasOffset = false;
			rotation = Vector3.Zero;
			hasRotation = false;
			scale = new Vector3(1,1,1);
			hasScale = false;
			
			// Rebuilds the matrix from settings alone, because all flags are now false.
			UpdateTransform();
		}

		// Has text string
		public bool HasText()
		{
			if(StringUtil.IsNullOrEmpty(text))
				return false;
			
			return true;
		}

		// Set text
		public bool Layout(string newText, float width, float spacing)
		{
			text = null;
			letters.Clear();
			letterCount = 0;

			// A zero width or spacing keeps the previous value, so LayoutAgain can pass the stored
			// values straight back.
			if(width != 0)
				targetWidth = width;

			if(spacing != 0)
				minCharSpacing = spacing;

			// Null or empty text succeeds with no glyphs and leaves text null.
			if((newText == null) || (StringUtil.IsNullOrEmpty(newText)))
				return true;

			text = newText;

			if(text.Length == 0)
				return false;

			letterCount = text.Length;
			centerIndex = (letterCount - 1) / 2.0f;
			int spaceCount = 0;

			for(int i = 0; i < letterCount; i++) {
				Glyph letter = new Glyph(deviceProfile, this, settings);
				letter.SetCharIndex(i, letterCount);
				letter.SetChar(newText[i]);
				
				letters.Add(letter);
				
				for(int j = 0; j < letters.Count; j++)
					letters[j].ChangeParent(this, settings);
				
				// Count spaces
				if(newText[i] == ' ')
					spaceCount++;
			}

			// Calculate glyph widths and total size
			if(settings.fontTexture != null || settings.fontTextureCharSizes != null) {
				totalWidth = 0;
				averageWidth = 1;
				if(settings.fontTexture != null)
					settings.fontTexture.SetSize(1, 1);

				// Calculate total text width
				float spaceExtra = 0.0f;
				// Calculate coefficient for spaces count
				if(targetWidth > 0 && spaceCount > 0)
					spaceExtra = (targetWidth / spaceCount);

				float position;

				for(int i = 0; i < letterCount; i++) {
					float charWidth;

					if(settings.fontTexture != null) {
						charWidth = settings.fontTexture.GetCharWidth(newText[i]);
					} else {
						charWidth = 1.0f;
					}
					
					if(spaceExtra > 0 && newText[i] == ' ')
						charWidth += spaceExtra;

					totalWidth += charWidth;
				}

				// Prevents a division by zero when the relative positions are computed below.
				if(totalWidth <= 0) {
					Log.LogError((Log.LogEntry)null);
					totalWidth = 0.01f;
				}

				// Add additional space after string
				totalWidth += minCharSpacing;

				// Calculate char positions in text offset space
				position = minCharSpacing;

				for(int i = 0; i < letterCount; i++) {
					float charWidth;

					if(settings.fontTexture != null) {
						charWidth = settings.fontTexture.GetCharWidth(newText[i]);
					} else {
						charWidth = 1.0f;
					}
					// The glyph gets its plain width, before any widening of spaces.
					letters[i].SetCharWidth(charWidth);

					// Add spaces width
					if(spaceExtra > 0 && newText[i] == ' ')
						charWidth += spaceExtra;
					
					// Stores the glyph centre as a fraction of the total width; for two letters of
					// width 1 and spacing 0, totalWidth is 2 and the centres are 0.25 and 0.75.
					letters[i].SetPosition((position + charWidth / 2.0f) / totalWidth);
					position += charWidth;
				}
			} else {
				Log.LogErrorMessage(StringTable.FontCharSizesMissing());
			}

			// Calculate average letter width
			if(letterCount > 0) {
				// Because averageWidth times letterCount equals totalWidth, UpdateLetterPositions
				// can convert fractions back into width units.
				averageWidth = totalWidth / letterCount;
			} else {
				Log.LogError((Log.LogEntry)null);
				averageWidth = 1;
			}
			
			// Calculate matrix for each symbol of text
			UpdateLetterPositions();
			
			return true;
		}

		// Set text
		public bool LayoutAgain()
		{
			return Layout(text, targetWidth, minCharSpacing);
		}

		public void UpdateLetterPositions()
		{
			for(int i = 0; i < letterCount; i++)
			{
				Glyph letter = letters[i];
				// Subtracting 0.5 centres the line on zero; for 0.25 with two letters and
				// averageWidth 1, the offset is -0.5 before the height, scale and display ratio
				// are applied.
				float letterOffset = (-0.5f + letter.relativePosition) * (letterCount) * averageWidth * settings.textHeight * settings.localScale.X * deviceProfile.Display.FullGameSizeRatio;
				letter.offsetX = letterOffset;
				letter.RecalcMatrix();
			}
		}

		public void UpdateTransform()
		{
			// Later lines get a more negative Y.
			float lineOffset = -(lineIndex) * settings.symbolOffset * settings.lineHeight * settings.localScale.Y;

			if(hasOffset) {
				transform = Matrix.CreateTranslation(settings.localPosition.X + offset.X, settings.localPosition.Y + offset.Y + lineOffset, settings.localPosition.Z + offset.Z);
			} else {
				transform = Matrix.CreateTranslation(settings.localPosition.X, settings.localPosition.Y + lineOffset, settings.localPosition.Z);
			}

			if(hasRotation) {
				Matrix rotationMatrix = MatrixExtensions.FromEulerAngles(ref rotation);
				// Multiplying on the left of the translation means rotation comes before
				// translation; scale, added next, comes before both.
				transform = Matrix.Multiply(rotationMatrix, transform);
			}

			if(hasScale) {
				Matrix scaleMatrix = Matrix.CreateScale(scale);
				transform = Matrix.Multiply(scaleMatrix, transform);
			}
			
			// Glyphs compute their own matrices, so they must be told after transform changes.
			for(int i = 0; i < letterCount; i++) {
				letters[i].RecalcMatrix();
			}
		}

		public Glyph GetLetter(int index)
		{
			// A bad index logs a warning and returns null rather than throwing.
			if((letterCount == 0) || (index < 0) || (index >= letters.Count)) {
				Log.LogWarning(StringTable.GetLetterErrorPrefix() + index.ToString() + StringTable.Text34());
				
				return null;
			}
			
			return letters[index];
		}

		public bool ApplyToLetters()
		{
			// Returns false when there is nothing to apply, for example after empty text.
			if(letterCount == 0) {
				return false;
			}
			
			for(int i = 0; i < letterCount; i++) {
				letters[i].Apply();
			}
			
			return true;
		}

		public void RefreshLetters()
		{
			if(letterCount == 0)
				return;
			
			for(int i = 0; i < letterCount; i++) {
				letters[i].Refresh();
			}
		}

		public void Release()
		{
			letters.Clear();
			text = null;
			letterCount = 0;
			// Reset also clears the target width, spacing and transform flags.
			Reset();
		}
	}
}
