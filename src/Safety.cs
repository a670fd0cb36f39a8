using System;
using System.Globalization;

namespace ConvertSourceToHtml
{
   /// <summary>
   /// This class provides some methods to check arguments.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
   public static class Safety
   {
      /// <summary>
      /// Asserts an argument is not null.
      /// </summary>
      /// <param name="argumentName">The name of the argument.</param>
      /// <param name="argumentValue">The value of the argument.</param>
      /// <exception cref="System.ArgumentNullException">If the given value
      /// is null.</exception>
      public static void AssertArgumentNotNull(string argumentName, object argumentValue)
      {
         // A null argument name is reported on its own, so the message never shows an empty name.
         if (argumentName == null)
         {
            throw new ArgumentNullException("argumentName", "Argument 'argumentName' must not be null.");
         }
         if (argumentValue == null)
         {
            // The parameter name goes into the exception so callers can tell which argument was
            // null.
            throw new ArgumentNullException(argumentName,
               String.Format(
                  CultureInfo.InvariantCulture,
                  "Argument '{0}' must not be null.",
                  argumentName));
         }
      }

      /// <summary>
      /// Asserts a constraint is true, else an InvalidOperationException
      /// is thrown.
      /// </summary>
      /// <param name="value">The value to assert against the constraint.</param>
      /// <param name="message">The exception message in case the value
      /// violates the constraint.</param>
      /// <exception cref="System.InvalidOperationException">If the value
      /// violates the constraint.</exception>
      public static void AssertIsTrue(bool value, string message)
      {
         // A null message throws ArgumentNullException even when the value is true.
         AssertArgumentNotNull("message", message);

         if (!value)
         {
            throw new InvalidOperationException(message);
         }
      }
   }
}
