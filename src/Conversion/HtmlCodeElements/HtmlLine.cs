using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ConvertSourceToHtml.Conversion.HtmlCodeElements
{
	/// <summary>
	/// An HtmlLine represents a line of code made up of blocks.
	///	</summary>
	public sealed class HtmlLine
	{
		private List<HtmlBlock> _blocks;

		/// <summary>
		/// Initializes a new HtmlLine object.
		/// </summary>
		public HtmlLine()
		{
			_blocks = new List<HtmlBlock>();
		}

		/// <summary>
		/// Gets the blocks for this line.
		/// </summary>
		public ReadOnlyCollection<HtmlBlock> Blocks
		{
			get
			{
				return new ReadOnlyCollection<HtmlBlock>(_blocks);
			}
		}

		/// <summary>
		/// Returns whether any block of this line has content.
		/// </summary>
		public bool HasContent
		{
			get
			{
				foreach (HtmlBlock block in _blocks)
				{
					if (block.HasContent)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Gets the number of spaces before the first content of this line.
		/// </summary>
		public int LeadingSpaces
		{
			get
			{
				// Blocks without content are all leading spaces; the first block with content
				// ends the count.
				int spaces = 0;
				foreach (HtmlBlock block in _blocks)
				{
					spaces += block.LeadingSpaces;
					if (block.HasContent)
					{
						break;
					}
				}
				return spaces;
			}
		}

		/// <summary>
		/// Adds the specified block to the end of this line.
		/// </summary>
		/// <param name="block">The block to add.</param>
		public void AddBlock(HtmlBlock block)
		{
			Safety.AssertArgumentNotNull("block", block);
			_blocks.Add(block);
		}
	}
}
