using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ConvertSourceToHtml.Conversion.HtmlCodeElements
{
	/// <summary>
	/// An HtmlFile represents a complete HTML file.
	///	</summary>
	public sealed class HtmlFile
	{
		private List<HtmlLine> _lines;
		private HtmlLine _currentLine;
		private Stack<HtmlBlock> _blocks;
		private HtmlBlock _currentBlock;

		/// <summary>
		/// Initializes a new HtmlFile object.
		/// </summary>
		public HtmlFile()
		{
			// A file always starts with one line holding one empty block, so Append works before
			// any StartNewLine.
			_lines = new List<HtmlLine>();
			_currentLine = new HtmlLine();
			_lines.Add(_currentLine);
			_blocks = new Stack<HtmlBlock>();
			_currentBlock = new HtmlBlock();
			_currentLine.AddBlock(_currentBlock);
		}

		/// <summary>
		/// Gets the lines for this file.
		/// </summary>
		public ReadOnlyCollection<HtmlLine> Lines
		{
			get
			{
				return new ReadOnlyCollection<HtmlLine>(_lines);
			}
		}

		/// <summary>
		/// Gets the number of spaces that code in this file should be outdented because everything in this file has at least this many anyway.
		/// </summary>
		public int IndentationSpaces
		{
			get
			{
				// Lines without content are ignored so blank lines do not force the outdent to
				// zero; if no line has content the result is 0.
				int minSpaces = int.MaxValue;
				foreach (HtmlLine line in _lines)
				{
					if (line.HasContent
						&& line.LeadingSpaces < minSpaces)
					{
						minSpaces = line.LeadingSpaces;
					}
				}
				if (minSpaces == int.MaxValue)
				{
					minSpaces = 0;
				}
				return minSpaces;
			}
		}

		/// <summary>
		/// Starts a new line.
		/// </summary>
		public void StartNewLine()
		{
			_currentLine = new HtmlLine();
			_lines.Add(_currentLine);
			// The new line's first block inherits the current colors and weight, so formatting
			// carries across line breaks.
			this.StartNewBlock(_currentBlock);
		}

		/// <summary>
		/// Appends the specified character.
		/// </summary>
		/// <param name="value">The value to append.</param>
		/// <param name="tabSize">The size of a tab in spaces.</param>
		public void Append(char value, int tabSize)
		{
			_currentBlock.Append(value, tabSize);
		}

		/// <summary>
		/// Pushes the current block onto the stack so it can be recalled later.
		/// </summary>
		public void PushBlock()
		{
			_blocks.Push(_currentBlock);
			// The pushed block stays on the old line; the new current block copies its formatting
			// so later changes can be undone by PopBlock.
			this.StartNewBlock(_currentBlock);
		}

		/// <summary>
		/// Recalls the next block on the stack from the stack and makes it current.
		/// </summary>
		public void PopBlock()
		{
			// Pop throws if the stack is empty, so every PopBlock must match an earlier PushBlock.
			this.StartNewBlock(_blocks.Pop());
		}

		/// <summary>
		/// Sets the foreground color.
		/// </summary>
		/// <param name="foregroundColor">The new foreground color.</param>
		public void SetForegroundColor(int foregroundColor)
		{
			// A block holds one formatting, so a real change closes the current block first;
			// setting the same value never splits it.
			if (_currentBlock.ForegroundColor != foregroundColor)
			{
				this.CommitBlock();
				_currentBlock.ForegroundColor = foregroundColor;
			}
		}

		/// <summary>
		/// Sets the background color.
		/// </summary>
		/// <param name="backgroundColor">The new background color.</param>
		public void SetBackgroundColor(int backgroundColor)
		{
			if (_currentBlock.BackgroundColor != backgroundColor)
			{
				this.CommitBlock();
				_currentBlock.BackgroundColor = backgroundColor;
			}
		}

		/// <summary>
		/// Sets the bold font weight.
		/// </summary>
		/// <param name="bold"><see langword="true"/> to bold; <see langword="false"/> to unbold.</param>
		public void SetBold(bool bold)
		{
			if (_currentBlock.Bold != bold)
			{
				this.CommitBlock();
				_currentBlock.Bold = bold;
			}
		}

		/// <summary>
		/// Commits the current block so that a new block can be added.
		/// </summary>
		private void CommitBlock()
		{
			// An empty block with no leading spaces is reused rather than committed, avoiding
			// empty elements in the output.
			if (_currentBlock.HasContent
				|| _currentBlock.LeadingSpaces > 0)
			{
				this.StartNewBlock(_currentBlock);
			}
		}

		/// <summary>
		/// Creates and adds a new block to the current line that is a copy of the specified block but with no content.
		/// </summary>
		/// <param name="parentBlock">The parent block from which to create the new block.</param>
		private void StartNewBlock(HtmlBlock parentBlock)
		{
			Safety.AssertArgumentNotNull("parentBlock", parentBlock);
			_currentBlock = new HtmlBlock(parentBlock);
			_currentLine.AddBlock(_currentBlock);
		}
	}
}
