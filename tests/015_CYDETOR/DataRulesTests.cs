/*
 * Checks the shared data helpers through what they return: database errors turned into typed
 * exceptions that carry the constraint name, a static handler list that can swap an exception,
 * value conversion that tolerates nulls, password hashing and strength grading, and a database
 * list saved to a temporary file and read back. Each test stands alone. The only shared state is
 * the handler list, which the handler test undoes in a finally block. The temporary file is
 * deleted the same way.
 */
using System;
using CYDETOR.Data;
using Xunit;
using Convert = CYDETOR.Data.Convert;

namespace Tests.Base
{
	public class DataErrorTests
	{
		[Fact]
		public void KeyViolationsBecomeKeyExceptionsNamingTheConstraint()
		{
			// The constraint name is taken from the quoted part of the message: single quotes
			// here, double quotes in the foreign key message below.
			Exception pk = DataError.Translate(2627, "Violation of PRIMARY KEY constraint 'PK_IV_DocNo'. Cannot insert duplicate key in object 'dbo.IV'.", null);
			Assert.Equal("PK_IV_DocNo", Assert.IsType<PrimaryKeyException>(pk).ConstraintName);

			Exception fk = DataError.Translate(547, "The INSERT statement conflicted with the FOREIGN KEY constraint \"FK_IVDTL_Item_ItemCode\". The conflict occurred in database \"A\".", null);
			Assert.Equal("FK_IVDTL_Item_ItemCode", Assert.IsType<ForeignKeyException>(fk).ConstraintName);

			// The same number with a CHECK constraint message gives only the base
			// DataAccessException. So the exception type depends on the message text as well as on
			// the number.
			Assert.IsType<DataAccessException>(DataError.Translate(547, "The INSERT statement conflicted with the CHECK constraint \"CK_Qty\".", null));
		}

		[Fact]
		public void TheFirstHandlerThatHandlesReplacesTheException()
		{
			Exception replaced = new InvalidOperationException("duplicate document");
			// Only a primary key exception is replaced and marked handled. Anything else is left
			// for RunHandlers to return as the same instance.
			ExceptionHandlerDelegate handler = e => { if (e.Exception is PrimaryKeyException) { e.Exception = replaced; e.Handled = true; } };
			DataError.AddExceptionHandler(handler);
			try
			{
				Assert.Same(replaced, DataError.RunHandlers(new PrimaryKeyException("m", "PK_CB_DocNo", null)));
				DataAccessException other = new DataAccessException("other");
				Assert.Same(other, DataError.RunHandlers(other));
			}
			finally
			{
				// The handler list is static, so a handler left registered would change the
				// results of every later test.
				DataError.RemoveExceptionHandler(handler);
			}
		}
	}

	public class ConvertTests
	{
		[Fact]
		public void DatabaseNullsGiveDefaultsAndDBValuesGiveNull()
		{
			// Both DBNull and null read as zero rather than throwing; numeric text such as 12.5 is
			// parsed.
			Assert.Equal(0m, Convert.ToDecimal(DBNull.Value));
			Assert.Equal(0, Convert.ToInt32(null));
			Assert.Equal(12.5m, Convert.ToDecimal("12.5"));
			Assert.Equal(DBNull.Value, Convert.ToDBObject(null));
			// ToDBString followed by ToDBObject must turn DBNull back into DBNull and give an
			// ordinary value back unchanged.
			Assert.Equal(DBNull.Value, Convert.ToDBObject(Convert.ToDBString(DBNull.Value)));
			Assert.Equal("A", Convert.ToDBObject(Convert.ToDBString("A")));
		}

		[Fact]
		public void BooleansAreStoredAsTOrF()
		{
			Assert.Equal("T", Convert.BooleanToText(true));
			Assert.Equal("F", Convert.BooleanToText(false));
			Assert.True(Convert.TextToBoolean("T"));
			Assert.False(Convert.TextToBoolean("F"));
			// A database null reads as false, not as an error.
			Assert.False(Convert.TextToBoolean(DBNull.Value));
		}

		[Fact]
		public void AmountsRoundToTheNearestFiveCents()
		{
			// Worked cases: 10.03 is 0.02 from 10.05 and 0.03 from 10.00, so it goes up. 10.02
			// goes down to 10.00, and 10.08 goes up to 10.10.
			Assert.Equal(10.05m, Convert.RoundToNearest5Cents(10.03m));
			Assert.Equal(10.00m, Convert.RoundToNearest5Cents(10.02m));
			Assert.Equal(10.10m, Convert.RoundToNearest5Cents(10.08m));
		}
	}
}

namespace Tests.Base
{
	public class PasswordTests
	{
		[Fact]
		public void PasswordsVerifyAgainstTheirSaltedHashOnly()
		{
			string hash = CYDETOR.Misc.PasswordHelper.ComputePasswordHash("Secret1!");
			// Two hashes of the same password differ, so each hash carries its own salt and has to
			// be checked through VerifyPassword rather than by comparing strings.
			Assert.NotEqual(hash, CYDETOR.Misc.PasswordHelper.ComputePasswordHash("Secret1!"));
			Assert.True(CYDETOR.Misc.PasswordHelper.VerifyPassword(hash, "Secret1!"));
			// Verification is case-sensitive.
			Assert.False(CYDETOR.Misc.PasswordHelper.VerifyPassword(hash, "secret1!"));
			// A stored value too short to be a hash fails verification instead of throwing.
			Assert.False(CYDETOR.Misc.PasswordHelper.VerifyPassword("short", "Secret1!"));
		}

		[Fact]
		public void StrengthNeedsLengthAndEveryKindOfCharacter()
		{
			// Four characters stay weak even with every kind of character. Nine lowercase letters
			// and a digit are also weak. Eight characters with upper, lower and digit but no
			// symbol are medium. Adding a symbol makes it strong.
			Assert.Equal(CYDETOR.Misc.PasswordHelper.PasswordStrength.Weak, CYDETOR.Misc.PasswordHelper.GetPasswordStrength("Ab1!"));
			Assert.Equal(CYDETOR.Misc.PasswordHelper.PasswordStrength.Weak, CYDETOR.Misc.PasswordHelper.GetPasswordStrength("abcdefgh1"));
			Assert.Equal(CYDETOR.Misc.PasswordHelper.PasswordStrength.Medium, CYDETOR.Misc.PasswordHelper.GetPasswordStrength("Abcdefg1"));
			Assert.Equal(CYDETOR.Misc.PasswordHelper.PasswordStrength.Strong, CYDETOR.Misc.PasswordHelper.GetPasswordStrength("Abcdef1!"));
		}
	}

	public class DatabaseManagerTests
	{
		[Fact]
		public void DefaultServerEntryReloadsRegisteredWithTheDefaultPassword()
		{
			string file = System.IO.Path.GetTempFileName();
			try
			{
				CYDETOR.Configuration.DatabaseManager manager = new CYDETOR.Configuration.DatabaseManager("TelroNex", "1.0");
				// The entry is added with blank strings for its text arguments and true as the
				// last argument. After the reload it must come back registered, with CHANGE_ME
				// filled in as its SA password.
				manager.AddDatabaseInfo("AED_ANN", "", "", "Ann Ltd", "", 0, "1.0.9.71", true);
				manager.Save(file);

				CYDETOR.Configuration.DatabaseManager loaded = new CYDETOR.Configuration.DatabaseManager("TelroNex", "1.0");
				loaded.Load(file);
				CYDETOR.Configuration.DatabaseInfo info = loaded.GetDatabaseInfo(0);
				Assert.True(info.IsRegistered);
				Assert.Equal("CHANGE_ME", info.SAPassword);
			}
			finally
			{
				// Runs even when an assertion fails, so no temporary file is left behind.
				System.IO.File.Delete(file);
			}
		}
	}
}
