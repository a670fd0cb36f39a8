/*
 * Exposes, through getters only, the options a copier reads while producing HTML: numbering,
 * wrapping, background alternation, style embedding, whitespace handling, font choice, and
 * free-text CSS for file, line, line-number and block elements. Implementers decide where the
 * values come from; nothing in this contract can change them.
 */
namespace ConvertSourceToHtml.Conversion
{
   public interface ICopierSettings
   {
      bool NumberLines
      {
         get;
      }

      int NumberLinesFrom
      {
         get;
      }

      bool WrapWords
      {
         get;
      }

      bool AlternateBackgroundColors
      {
         get;
      }

      double AlternateBackgroundColorAdjustment
      {
         get;
      }

      bool EmbedStyles
      {
         get;
      }

      bool StripLineBreaks
      {
         get;
      }

      bool RemoveIndentation
      {
         get;
      }

      int TabSize
      {
         get;
      }

      string FontList
      {
         get;
      }

      int FontSize
      {
         get;
      }

      string FileStyle
      {
         get;
      }

      string LineStyle
      {
         get;
      }

      string LineNumberStyle
      {
         get;
      }

      string BlockStyle
      {
         get;
      }
   }
}
