// Stand-in for the maker's framework (Cyvaro.FrameWork), which can't be had: the trace categories its callers name.
namespace Cyvaro.FrameWork.LogManagement
{
    public enum TraceCategoryType
    {
        General,
        Information,
        Info,
        Debug,
        Warning,
        Error,
        ERROR,
        Exception,
        Critical,
        Fault,
        Problem,
        System,
        Application,
        FrameworkInfo,
        Production,
        FunctionalTrace,
        ActionStep,
        Enter,
        Transactional,
        DataFlow,
        Data,
        Cat1,
        WPFPopup_PipeCOmmunication
    }
}
