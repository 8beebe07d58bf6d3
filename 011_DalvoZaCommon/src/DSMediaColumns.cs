/*
 * Media table column names as string constants: name, media type and pricing model.
 */
namespace DalvoZa.Common

{
    public static class DSMediaColumns
    {
        public const string Name = "Name";
        public const string MediaType = "MediaType";
        public const string PricingModel = "PricingModel";
    }
}
