/*
 * Defines a named report variable with a description and a numeric default value. Its name follows
 * UniqueCollection's rules: a letter first, then only letters and digits. Once the variable
 * belongs to a collection, a new name must not match another entry, with case ignored.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace CYDETOR.TelroNex.GL.FinancialReport.Model
{
	/// <summary>
	/// A report variable.
	/// </summary>
	public class Variable
	{
		private UniqueCollection myParentCollection;
		private string myName;
		private string myDescription;
		private double myDefaultValue;

		[XmlIgnoreAttribute]
		public UniqueCollection ParentCollection
		{
			get { return myParentCollection; }
			set { myParentCollection = value; }
		}

		public string Name
		{
			get { return myName; }
			set
			{
				if (!UniqueCollection.IsValidName(value))
					throw new ArgumentException("Invalid variable name.", "value");
				// The exact current name skips the lookup, so re-assigning it does not clash with
				// the variable itself.
				if ((myName != value) && (myParentCollection != null) && myParentCollection.IsNameExist(value))
					throw new InvalidOperationException("Duplicate variable name: " + value);
				myName = value;
			}
		}

		[DefaultValue("")]
		public string Description
		{
			get { return myDescription; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				myDescription = value;
			}
		}

		[DefaultValue(0)]
		public double DefaultValue
		{
			get { return myDefaultValue; }
			set { myDefaultValue = value; }
		}

		public Variable()
		{
			// "Variable" passes IsValidName; with no parent collection yet there is no duplicate
			// check, and DefaultValue stays at 0.
			this.Name = "Variable";
			this.Description = "";
		}

		public Variable(string name, string description, double defaultValue)
		{
			this.Name = name;
			// Null throws ArgumentNullException, so Description is never null.
			this.Description = description;
			this.DefaultValue = defaultValue;
		}
	}
}
