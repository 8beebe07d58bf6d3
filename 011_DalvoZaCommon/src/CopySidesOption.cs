
namespace DalvoZa.Common
{
    /// <summary>
    /// Names the copy side modes as input sides to output sides, with display text and resource
    /// keys for the CopyConfiguration module. For example, TwoToOne (2) is shown as "2 to 1".
    /// </summary>
    public enum CopySidesOption
    {
        [ModuleType(DisplayText = "1 to 1", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Copy_Side_OneToOne")]
        OneToOne = 0,

        [ModuleType(DisplayText = "2 to 2", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Copy_Side_TwoToTwo")]
        TwoToTwo = 1,

        [ModuleType(DisplayText = "2 to 1", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Copy_Side_TwoToOne")]
        TwoToOne = 2,

        [ModuleType(DisplayText = "1 to 2", ModuleType = ModuleType.CopyConfiguration, ResourceKey = "Copy_Side_OneToTwo")]
        OneToTwo = 3
    }
}
