using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

// The tests reach the translation of SQL Server errors, which needs no SqlException.
[assembly: InternalsVisibleTo("Tests")]

namespace CYDETOR.Data
{
	/// <summary>
	/// Turns SQL Server errors into the application's exceptions. Callers catch a SqlException and
	/// pass it to HandleSqlException, which always throws:
	/// <list type="bullet">
	/// <item>error 2627 (primary or unique key) and 2601 (unique index) give PrimaryKeyException,</item>
	/// <item>error 547 on a FOREIGN KEY or REFERENCE constraint gives ForeignKeyException,</item>
	/// <item>any other error gives DataAccessException.</item>
	/// </list>
	/// ConstraintName is taken from the server's message, and the SqlException becomes the
	/// InnerException. The handlers added by AddExceptionHandler then run in the order added,
	/// each able to replace the exception, until one sets Handled.
	/// </summary>
	public class DataError
	{
		/// <summary>Violation of a PRIMARY KEY or UNIQUE KEY constraint.</summary>
		internal const int KeyViolation = 2627;

		/// <summary>Duplicate key row in a unique index.</summary>
		internal const int UniqueIndexViolation = 2601;

		/// <summary>Statement conflicted with a FOREIGN KEY, REFERENCE or CHECK constraint.</summary>
		internal const int ConstraintConflict = 547;

		static readonly List<ExceptionHandlerDelegate> myHandlers = new List<ExceptionHandlerDelegate>();

		DataError()
		{
		}

		/// <summary>
		/// Adds a handler run by HandleSqlException. Adding the same handler again has no effect,
		/// so start-up code may call this more than once.
		/// </summary>
		public static void AddExceptionHandler(ExceptionHandlerDelegate handler)
		{
			if (handler == null)
				throw new ArgumentNullException("handler");
			lock (myHandlers)
			{
				if (!myHandlers.Contains(handler))
					myHandlers.Add(handler);
			}
		}

		/// <summary>
		/// Removes a handler added by AddExceptionHandler; one never added is ignored.
		/// </summary>
		public static void RemoveExceptionHandler(ExceptionHandlerDelegate handler)
		{
			lock (myHandlers)
				myHandlers.Remove(handler);
		}

		/// <summary>
		/// Translates e as described on the class, runs the handlers and throws the resulting
		/// exception. It never returns.
		/// </summary>
		/// <exception cref="PrimaryKeyException">A key or unique index was violated</exception>
		/// <exception cref="ForeignKeyException">A foreign key was violated</exception>
		/// <exception cref="DataAccessException">Any other SQL Server error</exception>
		public static void HandleSqlException(SqlException e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			// A key violation usually comes with error 3621, "The statement has been terminated",
			// so the error that names the constraint is looked for among all of them.
			int number = e.Number;
			string message = e.Message;
			foreach (SqlError error in e.Errors)
			{
				if (error.Number == KeyViolation || error.Number == UniqueIndexViolation || error.Number == ConstraintConflict)
				{
					number = error.Number;
					message = error.Message;
					break;
				}
			}
			throw RunHandlers(Translate(number, message, e));
		}

		/// <summary>
		/// Gives the exception for a SQL Server error number and message, with innerException as
		/// its InnerException and the message as its Message.
		/// </summary>
		internal static DataAccessException Translate(int number, string message, Exception innerException)
		{
			if (message == null)
				message = "";
			if (number == KeyViolation)
				return new PrimaryKeyException(message, GetQuotedNameAfter(message, "constraint"), innerException);
			if (number == UniqueIndexViolation)
				return new PrimaryKeyException(message, GetQuotedNameAfter(message, "unique index"), innerException);
			if (number == ConstraintConflict
				&& (message.IndexOf("FOREIGN KEY", StringComparison.OrdinalIgnoreCase) >= 0
					|| message.IndexOf("REFERENCE", StringComparison.OrdinalIgnoreCase) >= 0))
				return new ForeignKeyException(message, GetQuotedNameAfter(message, "constraint"), innerException);
			return new DataAccessException(message, innerException);
		}

		/// <summary>
		/// Runs the handlers on exception and gives the exception they leave, which is exception
		/// itself when none replaces it.
		/// </summary>
		internal static Exception RunHandlers(Exception exception)
		{
			ExceptionHandlerDelegate[] handlers;
			lock (myHandlers)
				handlers = myHandlers.ToArray();

			ExceptionHandlerEventArgs args = new ExceptionHandlerEventArgs(exception);
			foreach (ExceptionHandlerDelegate handler in handlers)
			{
				handler(args);
				if (args.Handled)
					break;
			}
			// A handler that sets Exception to null leaves the original to be thrown.
			return args.Exception == null ? exception : args.Exception;
		}

		/// <summary>
		/// Gives the first name in single or double quotes after keyword (ignoring case), or ""
		/// when there is none. For example, "Violation of PRIMARY KEY constraint 'PK_CB'. Cannot
		/// insert duplicate key in object 'dbo.CB'." gives "PK_CB" for "constraint", and "The
		/// INSERT statement conflicted with the FOREIGN KEY constraint \"FK_Item_UOM\"." gives
		/// "FK_Item_UOM".
		/// </summary>
		internal static string GetQuotedNameAfter(string message, string keyword)
		{
			int pos = message.IndexOf(keyword, StringComparison.OrdinalIgnoreCase);
			if (pos < 0)
				return "";
			pos += keyword.Length;
			int start = message.IndexOfAny(new char[] { '\'', '"' }, pos);
			if (start < 0)
				return "";
			int end = message.IndexOf(message[start], start + 1);
			if (end < 0)
				return "";
			return message.Substring(start + 1, end - start - 1);
		}
	}
}
