// The files of this program name these in using directives: the remote-queue device cache is 004's
// DeviceCacheConfig (the same file format), and the other namespaces hold nothing here.
global using RQMDeviceCacheConfig = Abacus.Remote.Data.DeviceCacheConfig;
global using DeviceCacheInfo = Abacus.Remote.Data.DeviceCacheInfo;

namespace DalvoZa.Popup.Host.Runtime.Model { }
namespace DalvoZa.Popup.Host.Runtime.settings { }
namespace DalvoZa.Popup.Host.HostViews.Interface { }
namespace DalvoZa.Business.Base.AB { }
