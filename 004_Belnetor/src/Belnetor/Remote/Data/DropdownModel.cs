/*
 * A plain pair of an integer Id and a Text string, with no validation.
 */
namespace Abacus.Remote.Data
{
    public class DropdownModel
    {
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
