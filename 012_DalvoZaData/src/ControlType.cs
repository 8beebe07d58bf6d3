namespace DalvoZa.Data
{
    /// <summary>
    /// Provides to ControlType
    /// </summary>
    public enum ControlType
    {
        /// <summary>
        /// The numbering starts at 1, so 0 is not a valid control type.
        /// </summary>
        TextBox = 1,
        Dropdown = 2,
        CheckBox = 3,
        RadioButton = 4

    }
}
