using System.Text;

namespace ConvertSourceToHtml.Conversion.HtmlCodeElements
{
	/// <summary>
	/// An HtmlBlock represents a section of text with only common formatting.
	///	</summary>
	public sealed class HtmlBlock
	{
		StringBuilder _content;

		/// <summary>
		/// Returns a string containing the requested number of whitespace characters, and optionally a
		/// non-whitespace leading character.
		///	</summary>
		/// <param name="allowLeadingSpace">
		/// Controls whether the string may start with a regular space.  
		/// Spaces beyond the first character must be non-breaking.
		/// </param>
		/// <param name="spaces">The number of spaces in the string.</param>
		/// <param name="tabSize">The size of a tab in spaces.</param>
		/// <returns>
		/// A string containing the requested number of whitespace characters, 
		/// and optionally a non-whitespace leading character.
		/// </returns>
		internal static string GetWhiteSpace(bool allowLeadingSpace, int spaces, int tabSize)
		{
			// Any non-zero count ends with a regular space so the browser can wrap there, while
			// the others are non-breaking so runs of spaces are not collapsed.
			Safety.AssertIsTrue(spaces >= 0, "spaces is less than 0.");
			Safety.AssertIsTrue(tabSize >= 1, "tabSize is less than 1.");

			switch (spaces)
			{
				case 0:
					return "";
				case 1:
					if (allowLeadingSpace)
					{
						return " ";
					}
					else
					{
						return "&nbsp;";
					}
				default:
					// With a tab size of 1 every position would be a regular space, giving
					// adjacent breaking spaces that collapse; 2 keeps them separated.
					if (tabSize == 1)
					{
						// Workaround to support nbsp before a space, need to not get any regular space from below
						tabSize = 2;
					}

					StringBuilder sb = new StringBuilder(spaces);
					// The loop writes spaces - 1 characters; a regular space goes at each tab
					// stop. For spaces = 5 and tabSize = 4 this gives nbsp, nbsp, nbsp, space,
					// then a final space.
					for (int spaceIndex = 1; spaceIndex < spaces; ++spaceIndex)
					{
						if (spaceIndex % tabSize == 0)
						{
							sb.Append(' ');
						}
						else
						{
							sb.Append("&nbsp;");
						}
					}
					// Two regular spaces must never be adjacent, so when the last written
					// character is a space an nbsp is inserted before it instead of appending
					// another space.
					if (sb[sb.Length - 1] == ' ')
					{
						sb.Insert(sb.Length - 1, "&nbsp;");
					}
					else
					{
						sb.Append(' ');
					}

					return sb.ToString();
			}
		}

		/// <summary>
		/// Initializes a new HtmlBlock object.
		/// </summary>
		public HtmlBlock()
		{
			_content = new StringBuilder();
		}

		/// <summary>
		/// Initializes a new HtmlBlock object that is a copy of the specified block but with no content.
		/// </summary>
		/// <param name="parentBlock">The block from which to copy properties.</param>
		public HtmlBlock(HtmlBlock parentBlock)
			: this()
		{
			Safety.AssertArgumentNotNull("parentBlock", parentBlock);
			this.ForegroundColor = parentBlock.ForegroundColor;
			this.BackgroundColor = parentBlock.BackgroundColor;
			this.Bold = parentBlock.Bold;
		}

		/// <summary>
		/// Gets or sets the foreground color for this block.
		/// </summary>
		public int ForegroundColor { get; set; }

		/// <summary>
		/// Gets or sets the background color for this block.
		/// </summary>
		public int BackgroundColor { get; set; }

		/// <summary>
		/// Gets or sets whether this block is bold.
		/// </summary>
		public bool Bold { get; set; }

		/// <summary>
		/// Returns whether this block has content.
		/// </summary>
		public bool HasContent
		{
			get
			{
				return _content.Length > 0;
			}
		}

		/// <summary>
		/// Gets the number of leading spaces in this block.
		/// </summary>
		///	<remarks>If HasContent is <see langword="false"/> this block's entire contents are made up of leading spaces.</remarks>
		public int LeadingSpaces { get; private set; }

		/// <summary>
		/// Gets the number of trailing spaces in this block.
		/// </summary>
		///	<remarks>If HasContent is <see langword="false"/> this block's entire contents are made up of leading spaces.</remarks>
		internal int TrailingSpaces { get; private set; }

		/// <summary>
		/// Appends the specified character.
		/// </summary>
		/// <param name="value">The value to append.</param>
		/// <param name="tabSize">The size of a tab in spaces.</param>
		/// <remarks>The value is HTML encoded.</remarks>
		public void Append(char value, int tabSize)
		{
			Safety.AssertIsTrue(tabSize >= 1, "tabSize is less than 1.");

			if (value == ' ')
			{
				// Spaces before any content count as leading spaces so the line can be outdented
				// later; spaces after content are held back until more content arrives.
				if (!this.HasContent)
				{
					++this.LeadingSpaces;
				}
				else
				{
					++this.TrailingSpaces;
				}
			}
			else
			{
				// Add any trailing spaces we've accumulated, since there is content after them anyway.
				if (this.TrailingSpaces > 0)
				{
					// Held-back spaces are only written when followed by content, so trailing
					// spaces stay out of the content.
					_content.Append(GetWhiteSpace(true, this.TrailingSpaces, tabSize));
					this.TrailingSpaces = 0;
				}
				_content.Append(HtmlTools.HtmlEncode(value));
			}
		}

		/// <summary>
		/// Returns the HTML for this block.
		/// </summary>
		///	<param name="allowLeadingSpace">
		/// Controls whether the string may start with a regular space.  
		/// Spaces beyond the first character must be non-breaking.
		/// </param>
		///	<param name="outdentSpaces">
		/// The code should be outdented this many spaces.  
		/// This value must be less than or equal to the LeadingSpaces property value for this block.
		/// </param>
		/// <param name="tabSize">The size of a tab in spaces.</param>
		/// <returns>The HTML for this block.</returns>
		public string GetHtml(bool allowLeadingSpace, int outdentSpaces, int tabSize)
		{
			Safety.AssertIsTrue(outdentSpaces >= 0, "outdentSpaces is less than 0.");
			Safety.AssertIsTrue(tabSize >= 1, "tabSize is less than 1.");
			// Outdenting more than the block's own leading spaces would give a negative count to
			// GetWhiteSpace.
			Safety.AssertIsTrue(outdentSpaces <= this.LeadingSpaces, "outdentSpaces is greater than LeadingSpaces.");

			StringBuilder sb = new StringBuilder();
			// Only the leading whitespace may be forbidden from starting with a regular space;
			// trailing whitespace always may.
			sb.Append(GetWhiteSpace(allowLeadingSpace, this.LeadingSpaces - outdentSpaces, tabSize));
			sb.Append(_content.ToString());
			sb.Append(GetWhiteSpace(true, this.TrailingSpaces, tabSize));

			return sb.ToString();
		}
	}
}
