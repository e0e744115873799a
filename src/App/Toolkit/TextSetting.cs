/*
 * Holds a text plus an optional substituted form and the last measured width. Resolve asks a
 * TextBlock whether the text needs substitution and stores the result. ReadScale measures
 * whichever form is shown and GetDisplayText returns that form. SetText clears both derived
 * values.
 */
using Core;
using App.Toolkit;
using App.Sessions;
using Resources;
using System;

namespace App.Toolkit
{
	public class TextSetting
	{
		/// <summary>
		/// Last width from ReadScale; it is null when nothing has been measured, after SetText, or
		/// when ReadScale got no block.
		/// </summary>
		public System.Nullable<float> CachedWidth;
		/// <summary>
		/// Kept only when StringUtil.A is false for it and Text; null means Text is the displayed
		/// form.
		/// </summary>
		private string substituted;
		public string Text { get; private set; }
		public string Value() { return this.Text; }
		public string GetText() { return this.Text; }
		public string A() { return this.Text; }
		public string ToText() { return this.Text; }
		public TextSetting(string text)
		{
			this.Text = text;
		}
		public void SetText(string text)
		{
			this.Text = text;
			this.CachedWidth = null;
			this.substituted = null;
		}
		/// <summary>
		/// Measures the substituted text if there is one, else Text, and stores the width before
		/// returning it.
		/// </summary>
		public float? ReadScale(TextBlock block)
		{
			if (block == null)
			{
				this.CachedWidth = null;
				return null;
			}
			if (this.substituted != null)
			{
				this.CachedWidth = new float?(block.MeasureText(this.substituted, false));
			}
			else
			{
				this.CachedWidth = new float?(block.MeasureText(this.Text, false));
			}
			return this.CachedWidth;
		}
		/// <summary>
		/// Clears the old substitution first, so each early return leaves Text as the display text.
		/// The width is remeasured only on the path that calls ApplySubstitutions.
		/// </summary>
		public void Resolve(TextBlock block, bool verbose)
		{
			this.substituted = null;
			if (block == null)
			{
				return;
			}
			if (this.Text == null)
			{
				return;
			}
			if (!block.NeedsSubstitution(this.Text))
			{
				return;
			}
			if (verbose)
			{
				Log.e(StringTable.aAv() + this.Text);
			}
			this.substituted = block.ApplySubstitutions(this.Text);
			if (this.substituted != null && StringUtil.A(this.substituted, this.Text))
			{
				this.substituted = null;
			}
			this.ReadScale(block);
		}
		public string Resolve() { return GetDisplayText(); }
		public string GetDisplayText()
		{
			if (this.substituted != null)
			{
				return this.substituted;
			}
			return this.Text;
		}
		public override string ToString()
		{
			return this.Text;
		}
	}
}
