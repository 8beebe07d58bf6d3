/*
 * Says what to do when a queue already exists: use the existing one or recreate it.
 */
namespace DalvoZa.Common
{
    public enum DuplicateQueueAction
    {
        /// <summary>
        /// None sets no ModuleType, unlike the two members tagged for RQM.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "None", ResourceKey = "")]
        None = 0,
        [ModuleTypeAttribute(DisplayText = "Use existing", ModuleType = ModuleType.RQM, ResourceKey = "")]
        UseExisting = 1,
        [ModuleTypeAttribute(DisplayText = "Recreate", ModuleType = ModuleType.RQM, ResourceKey = "")]
        Recreate = 2
    }
}
