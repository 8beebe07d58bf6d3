/*
 * Describes one field as read from XML attributes. The serializer sets the raw string properties,
 * and each XmlIgnore property turns its string into a Guid, enum or byte when it is read. Except
 * for FieldID, each typed getter parses its string again on every read and stores the result in
 * the backing field. A nonempty string therefore overrides anything assigned through the typed
 * setter, while an empty string leaves the stored value as it was.
 */
using System;
using System.Xml.Serialization;

using DalvoZa.Common;

namespace DalvoZa.Business.Entity.SM
{
	[Serializable]
	public class TaskPushJobOceFieldEntity
	{
		private Guid fieldID = Guid.Empty;
		/// <summary>
		/// Default returned when no validation attribute is given: both flags set.
		/// </summary>
		private FieldValidations fieldValidations = FieldValidations.Required | FieldValidations.Unique;
		private FieldType fieldType;
		private byte predefType;

		private DisplayOption displayOption;

		private SortOptions sortOptions;

		public TaskPushJobOceFieldEntity()
		{
		}



		[Trim]
		[XmlAttribute("fieldid")]
		public string FieldIDValue { get; set; }
		[XmlIgnore]
		public Guid FieldID
		{
			get
			{
				Guid newGuid;

				// Unlike the enum getters, text that is not a valid Guid is skipped without an
				// error, and the last stored value (Guid.Empty by default) is returned.
				if (Guid.TryParse(FieldIDValue, out newGuid))
				{
					this.fieldID = newGuid;
				}
				return this.fieldID;
			}
			set { this.fieldID = value; }
		}

		[Trim]
		[XmlAttribute("fieldtype")]
		public string FieldTypeValue { get; set; }
		[XmlIgnore]
		public FieldType FieldType
		{
			get
			{
				// Enum.Parse is case-sensitive here, so the fieldtype text must match a member
				// name or number exactly, or the read throws.
				if (!string.IsNullOrEmpty(this.FieldTypeValue))
				{
					this.fieldType = (FieldType)Enum.Parse(typeof(FieldType), FieldTypeValue);
				}
				return this.fieldType;
			}
			set { this.fieldType = value; }
		}

		[Trim]
		[XmlAttribute("name")]
		public string Name { get; set; }

		[Trim]
		[XmlAttribute("predeftype")]
		public string PredefineTypeValue { get; set; }
		[XmlIgnore]
		public byte PredefineType
		{
			// byte.Parse throws on non-numeric or out-of-range text (above 255). Empty text keeps
			// the last set value.
			get
			{
				if (!string.IsNullOrEmpty(this.PredefineTypeValue))
				{
					this.predefType = byte.Parse(this.PredefineTypeValue);
				}
				return this.predefType;
			}
			set { this.predefType = value; }
		}

		[Trim]
		[XmlAttribute("validation")]
		public string ValidationTypeValue { get; set; }
		[XmlIgnore]
		public FieldValidations FieldValidations
		{
			get
			{
				if (!string.IsNullOrEmpty(this.ValidationTypeValue))
				{
					// Enum.Parse accepts a comma-separated list such as "Required, Unique" and
					// combines the flags; any unknown name throws ArgumentException.
					this.fieldValidations = (FieldValidations)Enum.Parse(typeof(FieldValidations), this.ValidationTypeValue);
				}
				return this.fieldValidations;
			}
			set { this.fieldValidations = value; }
		}

		[Trim]
		[XmlAttribute("display")]
		public string DisplayOptionValue { get; set; }
		[XmlIgnore]
		public DisplayOption DisplayOptionType
		{
			get
			{
				if (!string.IsNullOrEmpty(this.DisplayOptionValue))
				{
					this.displayOption = (DisplayOption)Enum.Parse(typeof(DisplayOption), DisplayOptionValue);
				}
				return displayOption;
			}
			set { this.displayOption = value; }
		}


		[XmlAttribute("sort")]
		public string SortType { get; set; }
		[XmlIgnore]
		public SortOptions SortOptionsType
		{
			get
			{
				if (!string.IsNullOrEmpty(this.SortType))
				{
					this.sortOptions = (SortOptions)Enum.Parse(typeof(SortOptions), SortType);
				}
				return sortOptions;
			}
			set { this.sortOptions = value; }
		}


		[Trim]
		[XmlAttribute("title")]
		public string Title { get; set; }

		[Trim]
		[XmlAttribute("tiltle1")]
		public string Tiltle1 { get; set; }
	}

}
