/*
 * Popup border colours with implicit values: None 0, then Black 1 through AbacusBlue 4. Each
 * colour carries a resource key prefixed PopupEUNLocation_.
 */
namespace DalvoZa.Common {
    public enum PopupEUNBorderColor {
        None = 0,
        [ModuleType(ResourceKey = "PopupEUNLocation_Black", DisplayText = "Black")]
        Black,
        [ModuleType(ResourceKey = "PopupEUNLocation_White", DisplayText = "White")]
        White,
        [ModuleType(ResourceKey = "PopupEUNLocation_Grey", DisplayText = "Grey")]
        Grey,
        [ModuleType(ResourceKey = "PopupEUNLocation_AbacusBlue", DisplayText = "AbacusBlue")]
        AbacusBlue,
    }
}
