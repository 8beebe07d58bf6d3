using System.Windows.Forms;

namespace DalvoZa.Popup.Application
{
	/// <summary>
	/// Different formats that date time can have.
	/// </summary>
	public enum DateTimePickerFormat
	{
		/// <summary>
		/// The DateTimePicker control displays the date/time value in the long date
		/// format set by the user's operating system.
		/// </summary>
		Long,
		/// <summary>
		/// The DateTimePicker control displays the date/time value in the short date
		/// format set by the user's operating system.
		/// </summary>
		Short,
		/// <summary>
		/// The DateTimePicker control displays the time value in
		/// the time format set by the user's operating system.
		/// </summary>
		Time,
		/// <summary>
		/// The DateTimePicker control displays the date/time value in
		/// a custom format. See the CustomFormat property for more information.
		/// </summary>
		Custom
	}
}
