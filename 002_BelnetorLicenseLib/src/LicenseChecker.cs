/*
 * Wraps a native license library behind one cached checker that answers which product features the
 * installed license allows. The constructor loads the wrapper library from the installer folder,
 * hands it the license key and machine code, and records in licenseStatus whether that worked; a
 * central server that is also a reseller is accepted without submitting the key. Instance keeps
 * one checker per license key and rebuilds it when a different key arrives, while
 * ResetLicenseInstance forces a rebuild on the next call. Most feature queries are gated on
 * licenseStatus, then ask the bridge whether a named module is valid and read its count, treating
 * a nonzero count as enabled. GetFullLicenseInfo runs all these queries and gathers the answers
 * into one entity.
 */
using DalvoZa.License;
using DalvoZa.LogManagement;
using System.IO;
namespace Abacus.License.Lib
{
	/// <summary>
	/// Built only through Instance, because the constructor is private, so callers normally share
	/// the object cached in _Instance.
	/// </summary>
	public class LicenseChecker
	{
		private const string LicenseDLLName = "DependentLibraries\\BelnetorLicenseWrapper.dll";
		/// <summary>
		/// One entity is created per checker and refilled in place by every GetFullLicenseInfo call
		/// rather than replaced.
		/// </summary>
		private LicenseEntity _licenseEntity;
		/// <summary>
		/// Public, so outside code can call the native bridge directly and bypass the licenseStatus
		/// gate that the query methods apply.
		/// </summary>
		public AbacusLicenseWrapperManaged _licManagedBridge;
		private string _installerPath;
		/// <summary>
		/// Instance compares this against the key it is asked for; a mismatch discards the cached
		/// checker and builds a new one.
		/// </summary>
		private string _licenseKey;
		private string _machineCode;
		private bool _isReseller;
		private bool _isCentralserver;
		/// <summary>
		/// Holds the error code from the last SetLicense call; it stays empty when SetLicense never
		/// ran, as when loading failed or the central-server reseller branch was taken.
		/// </summary>
		private string _licenseErrorCode;
		/// <summary>
		/// True only after SetLicense succeeds, on the central-server reseller branch, or under the
		/// skip flag; every query that checks it returns false or zero while it is false.
		/// </summary>
		private bool licenseStatus;
		/// <summary>
		/// Checked first by most queries, each of which returns its own fixed value when the flag
		/// is set instead of asking the bridge.
		/// </summary>
		private bool LIC_SKIP;
		/// <summary>
		/// Process-wide cache read and replaced by Instance and cleared by ResetLicenseInstance.
		/// </summary>
		private static LicenseChecker _Instance = null;

		/// <summary>
		/// The fields are first reset to empty defaults, so the skip branch returns with empty
		/// strings and false flags rather than whatever the parameters held.
		/// </summary>
		private LicenseChecker(string installerPath, string licenseKey, bool isCentralserver = false, bool isReseller = false, string machineCode = "")
		{
			_licenseEntity = new LicenseEntity();
			_licManagedBridge = new AbacusLicenseWrapperManaged();
			_installerPath = string.Empty;
			_licenseKey = string.Empty;
			_machineCode = string.Empty;
			_isReseller = false;
			_isCentralserver = false;
			_licenseErrorCode = string.Empty;
			LIC_SKIP = false;//for test purpose
			if (LIC_SKIP)
			{
				licenseStatus = true;
				return;
			}
			// Status starts false and is raised only by one of the two success branches below, so
			// every failure path leaves it false without an explicit assignment.
			licenseStatus = false;
			this._installerPath = installerPath;
			this._licenseKey = licenseKey;
			this._isReseller = isReseller;
			this._isCentralserver = isCentralserver;
			this._machineCode = machineCode;
			string text = string.Empty;
			string lastLicenseErrorCode = string.Empty;
			if (!isCentralserver)
			{
				text = _machineCode;
			}
			else
				text = _machineCode;
			// Short-circuit order matters: Init is tried only when both the installer path and the
			// key are non-empty, so an empty key never loads the library. The library path is the
			// installer folder joined with a relative subfolder path, so the library must sit in
			// that subfolder under the given folder.
			if (!string.IsNullOrEmpty(installerPath) && !string.IsNullOrEmpty(licenseKey) && this._licManagedBridge.Init(Path.Combine(installerPath, "DependentLibraries\\BelnetorLicenseWrapper.dll")))
			{
				// A central server that is also a reseller is accepted as soon as the library
				// loads, without SetLicense, so later module queries go to a bridge that was
				// initialised but never given the key.
				if (this._isCentralserver && this._isReseller)
				{
					licenseStatus = true;
				}
				else
				{
					// The native call fills lastLicenseErrorCode as an out value. An error code can
					// come back even when the call succeeds, so it is stored and logged
					// independently of the result.
					bool flag = _licManagedBridge.SetLicense(licenseKey, text, out lastLicenseErrorCode);
					// Only a true result raises the status; a false result leaves it false but
					// still falls through to record the error code.
					if (flag)
					{
						licenseStatus = true;
					}
					this._licenseErrorCode = lastLicenseErrorCode;
					// Logged only when non-empty, so a call that returns no code writes nothing to
					// the log.
					if (!string.IsNullOrEmpty(this._licenseErrorCode))
						LogHelper.LogError("LicenseChecker.SetLicense, ErrorCode: {0}", _licenseErrorCode);
				}
			}
		}
		/// <summary>
		/// Returns the cached checker when one exists for the same key; the other arguments are
		/// then ignored, so changing only the installer path, machine code or server flags does not
		/// rebuild it. A different key, compared with the ordinal, case-sensitive string
		/// inequality, builds and caches a new checker that reloads the library and resubmits the
		/// key. Example: Instance(p, "A") then Instance(q, "A") returns the first object built with
		/// p; Instance(q, "a") then builds a new one with q.
		/// </summary>
		public static LicenseChecker Instance(string installerPath, string licenseKey, bool isCentralserver = false, bool isReseller = false, string machineCode = "")
		{
			if (_Instance == null)
				_Instance = new LicenseChecker(installerPath, licenseKey, isCentralserver, isReseller, machineCode);
			else if (_Instance != null && _Instance._licenseKey != licenseKey)
				_Instance = new LicenseChecker(installerPath, licenseKey, isCentralserver, isReseller, machineCode);

			return _Instance;
		}
		/// <summary>
		/// Drops the cache so the next Instance call constructs a new checker whatever key it is
		/// given; references callers already hold still point at the old object.
		/// </summary>
		public static void ResetLicenseInstance()
		{
			_Instance = null;
		}
		/// <summary>
		/// Reports the result the constructor recorded; it does not ask the bridge again.
		/// </summary>
		public bool IsValidLicense()
		{
			return licenseStatus;
		}

		/// <summary>
		/// Needs both licenseStatus and the bridge's answer for the base license module; the
		/// &amp;&amp; skips the native call entirely when the status is false.
		/// </summary>
		public bool IsTrialLicense()
		{
			if (LIC_SKIP)
				return false;
			else if (licenseStatus && _licManagedBridge.IsTrailLicense("Belnetor.License"))
				return true;
			else
				return false;
		}
		/// <summary>
		/// Same gate as IsTrialLicense, asking the bridge a different question about the same base
		/// license module.
		/// </summary>
		public bool IsRegularLicense()
		{
			if (LIC_SKIP)
				return false;
			else if (licenseStatus && _licManagedBridge.IsRegularLicense("Belnetor.License"))
				return true;
			else
				return false;
		}
		/// <summary>
		/// Also called by PopupCount and SatelliteCount, which return 0 for a free license, so each
		/// of those makes an extra bridge query for the base module.
		/// </summary>
		public bool IsFreeLicense()
		{
			if (LIC_SKIP)
				return true;
			else if (licenseStatus && this._licManagedBridge.IsFreeLicense("Belnetor.License"))
			{
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Returns a count rather than a flag: 0 when the status is false, the license is free or
		/// the module is invalid; otherwise whatever GetModuleCount reports, so a module count of
		/// 10 comes back as 10.
		/// </summary>
		public int PopupCount()
		{
			if (LIC_SKIP)
				return 0;
			else if (licenseStatus && !IsFreeLicense() && _licManagedBridge.IsLicenseModuleValid("Belnetor.Popup.Count", false))
			{
				return _licManagedBridge.GetModuleCount("Belnetor.Popup.Count", (byte)0);
			}
			else
				return 0;
		}
		/// <summary>
		/// Unlike the feature queries, this does not check licenseStatus; it returns the bridge's
		/// date string as is, with no parsing or validation here.
		/// </summary>
		public string GetExpieryDate()
		{
			if (LIC_SKIP)
				return string.Empty;
			else
				return _licManagedBridge.GetLicenseExpieryDate();
			
		}
		/// <summary>
		/// Same shape as GetExpieryDate: the string comes straight from the bridge whether or not
		/// the license was accepted.
		/// </summary>
		public string GetStartDate()
		{
			if (LIC_SKIP)
				return string.Empty;
			else
				return _licManagedBridge.GetLicenseStartDate();
		}
		/// <summary>
		/// Applies PopupCount's three conditions to its own module, so a free license also reports
		/// zero here.
		/// </summary>
		public int SatelliteCount()
		{
			if (LIC_SKIP)
				return 0;
			else if (licenseStatus && !IsFreeLicense() && _licManagedBridge.IsLicenseModuleValid("Belnetor.Satellite.Count", false))
			{
				return _licManagedBridge.GetModuleCount("Belnetor.Satellite.Count", 0);
			}
			else
				return 0;
		}
		/// <summary>
		/// Pattern for the feature flags below: with the status true and the module valid, the
		/// module count decides the result; an invalid module skips GetModuleCount and leaves num
		/// at 0, giving false.
		/// </summary>
		public bool IsPopupDispatch()
		{
			if (LIC_SKIP)
				return true;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Popup.Dispatch", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Popup.Dispatch", (byte)0);
			}
			// The byte round trip is equivalent to num != 0: a count of 3 maps to 1 and yields
			// true, a count of 0 maps to 0 and yields false, and a negative count also yields
			// true.
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Returns false under the skip flag, unlike IsPopupDispatch, so the two popup flags differ
		/// in that mode.
		/// </summary>
		public bool IsPopupWebLogin()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Popup.WebLogin", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Popup.WebLogin", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Returns true under the skip flag, like IsPopupDispatch, the dalsaRix checks and
		/// IsReportsStandard. Most other features return false under that flag.
		/// </summary>
		public bool IsDashboardUserLevel()
		{
			if (LIC_SKIP)
				return true;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Dashboard.UserLevel", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Dashboard.UserLevel", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Reads its own module under the dalsaRix group; the file-sharing flag below is checked
		/// separately, so either can be true without the other.
		/// </summary>
		public bool IsdalsaRixSendToARC()
		{
			if (LIC_SKIP)
				return true;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.dalsaRix.SendToARC", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.dalsaRix.SendToARC", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsdalsaRixFileSharing()
		{
			if (LIC_SKIP)
				return true;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.dalsaRix.FileSharing", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.dalsaRix.FileSharing", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// The workflow flags here and below each read their own module; none of them consults
		/// IsFreeLicense, so a free license can still report one as true if the bridge marks that
		/// module valid with a nonzero count.
		/// </summary>
		public bool IsWorkflowDeviceRules()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Workflow.DeviceRules", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Workflow.DeviceRules", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsWorkflowPrintRetrieval()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Workflow.PrintRetrieval", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Workflow.PrintRetrieval", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsWorkflowPrintValidation()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Workflow.PrintValidation", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Workflow.PrintValidation", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsWorkflowPrintLimits()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Workflow.PrintLimits", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Workflow.PrintLimits", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Standard and custom reports are separate modules, so a license can enable either without
		/// the other.
		/// </summary>
		public bool IsReportsStandard()
		{
			if (LIC_SKIP)
				return true;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Reports.Standard", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Reports.Standard", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsReportsCustom()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Reports.Custom", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Reports.Custom", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Returns the count itself, not a flag, and unlike PopupCount does not exclude free
		/// licenses; with the status false or the module invalid it returns 0.
		/// </summary>
		public int DeviceCount()
		{ 
			if (LIC_SKIP)
				return 5;
			int result = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.Count", false))
			{
				result = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.Count", (byte)0);
			}
			return result;
		}
		public bool IsDeviceCopyTracking()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Parent device DBT module; the scheduler data-import flags below read submodules named
		/// beneath it and are checked independently, so a submodule can report true while this one
		/// reports false.
		/// </summary>
		public bool IsDeviceDBT()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Each scheduler data-import flag from here on reads one submodule of the device DBT
		/// module with the same gate and nonzero-count rule.
		/// </summary>
		public bool IsSchedulerDataImportXeroxFUJI()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.XeroxFUJI", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.XeroxFUJI", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportKonica()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.Konica", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.Konica", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImporteQuorumPlot()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.eQuorumPlot", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.eQuorumPlot", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportLaserTrack()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.LaserTrack", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.LaserTrack", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportIplot()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.IPlot", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.IPlot", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImport()
		{
			int num = 1;
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportCanonIPF()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.CanonIPF", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.CanonIPF", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportEFIFiery()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.EFIFiery", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.EFIFiery", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportHPDesignJet()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.HPDesignJet", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.HPDesignJet", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportXeroxJBA()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.XeroxJBA", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.XeroxJBA", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportActiveDirectory()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.ActiveDirectory", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.ActiveDirectory", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportKIP()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.KIP", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.KIP", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportReprodesk()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.Reprodesk", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.Reprodesk", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportDeltek()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.Deltek", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.Deltek", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportAccountCenter()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.AccountCenter", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.AccountCenter", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportCiscoCallManager()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.CiscoCallManager", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.CiscoCallManager", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsSchedulerDataImportMetaPrint()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.DBT.MetaPrint", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.DBT.MetaPrint", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// The copy-tracking flags read submodules under the device copy-tracking module; like the
		/// data-import flags they do not depend on IsDeviceCopyTracking.
		/// </summary>
		public bool IsCopyTrackingKonica()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.Konica", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.Konica", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingCanon()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.Canon", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.Canon", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingCanonIPF()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.CanonIPF", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.CanonIPF", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingHP()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.HP", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.HP", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingHPWide()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.HP", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.HP", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingXeroxJBA()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.Xerox", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.Xerox", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingXeroxFUJI()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.Xerox", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.Xerox", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingKIP()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.KIP", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.KIP", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingAccountCenter()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.OceTDS", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.OceTDS", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingSharp()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.Sharp", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.Sharp", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingRicoh()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Device.CopyTracking.Ricoh", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Device.CopyTracking.Ricoh", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		public bool IsCopyTrackingToshiba()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Passes true as IsLicenseModuleValid's second argument and 1 as GetModuleCount's second
		/// argument, where most flags pass false and 0; the result still depends only on whether
		/// the returned count is nonzero.
		/// </summary>
		public bool IsRemoteQueueManagement()
		{

			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.RemoteQueue.Management", true))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.RemoteQueue.Management", 1);
			}

			// Plain form of the same nonzero test used elsewhere: a count of 0 gives false, any
			// other count gives true.
			return (num == 0) ? false : true;

		}
		/// <summary>
		/// Read like any other feature flag; in this class its value is only copied into the
		/// entity, and no other query changes its answer because of it.
		/// </summary>
		public bool IsAnalyticsOnlyLicense()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.AnalyticsOnly.License", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.AnalyticsOnly.License", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Uses the same argument pair as IsRemoteQueueManagement, true for validation and 1 for
		/// the count call.
		/// </summary>
		public bool IsScanToDesk()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Workflow.ScanToDesk", true))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Workflow.ScanToDesk", 1);
			}
			return (num == 0) ? false : true;
		}
		/// <summary>
		/// Follows the default pattern with false and (byte)0, so only the module's own count
		/// decides the result.
		/// </summary>
		public bool IsBillingSet()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Workflow.BillingSet", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Workflow.BillingSet", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Passes true for validation but 0 to GetModuleCount, a mix used only in this method.
		/// </summary>
		public bool IsPopupEUN()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Workflow.PopupEUN", true))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Workflow.PopupEUN", 0);
			}
			return (num == 0) ? false : true;
		}
		/// <summary>
		/// Reads a single mobile print module, so mobile and guest printing are enabled or disabled
		/// together.
		/// </summary>
		public bool IsMobileAndGuestPrint()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Mobile.Print", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Mobile.Print", (byte)0);
			}
			return (byte)((num == 0) ? 0 : 1) != 0;
		}
		/// <summary>
		/// Passes false and an int 0 rather than a byte cast, then applies the plain nonzero test.
		/// </summary>
		public bool IsMeterAndAnalytics()
		{
			if (LIC_SKIP)
				return false;
			int num = 0;
			if (licenseStatus && _licManagedBridge.IsLicenseModuleValid("Belnetor.Analytics.Meters", false))
			{
				num = (int)_licManagedBridge.GetModuleCount("Belnetor.Analytics.Meters", 0);
			}
			return (num == 0) ? false : true;
		}
		/// <summary>
		/// Calls every query in turn, so one call makes dozens of native bridge calls; nothing is
		/// cached between calls, and each call reflects whatever the bridge reports at that moment.
		/// The checker's own entity is overwritten field by field and returned, not a fresh one per
		/// call.
		/// </summary>
		public LicenseEntity GetFullLicenseInfo()
		{
			this._licenseEntity.IsValidLicense = this.IsValidLicense();
			this._licenseEntity.IsFreeLicense = this.IsFreeLicense();
			this._licenseEntity.IsTrialLicense = this.IsTrialLicense();
			this._licenseEntity.IsRegularLicense = this.IsRegularLicense();
			this._licenseEntity.DeviceCount = this.DeviceCount();
			this._licenseEntity.IsDashboardUserLevel = this.IsDashboardUserLevel();
			this._licenseEntity.IsWorkflowDeviceRules = this.IsWorkflowDeviceRules();
			this._licenseEntity.IsWorkflowPrintRetrieval = this.IsWorkflowPrintRetrieval();
			this._licenseEntity.IsWorkflowPrintLimits = this.IsWorkflowPrintLimits();
			this._licenseEntity.IsdalsaRixSendToARC = this.IsdalsaRixSendToARC();
			this._licenseEntity.IsdalsaRixFileSharing = this.IsdalsaRixFileSharing();
			this._licenseEntity.IsPopupDispatch = this.IsPopupDispatch();
			this._licenseEntity.PopupCount = this.PopupCount();
			this._licenseEntity.IsPopupWebLogin = this.IsPopupWebLogin();
			this._licenseEntity.IsDeviceDBT = this.IsDeviceDBT();
			this._licenseEntity.IsWorkflowPrintValidation = this.IsWorkflowPrintValidation();
			this._licenseEntity.IsDeviceCopyTracking = this.IsDeviceCopyTracking();
			this._licenseEntity.SatelliteCount = this.SatelliteCount();
			this._licenseEntity.IsCopyTrackingAccountCenter = this.IsCopyTrackingAccountCenter();
			this._licenseEntity.IsCopyTrackingCanon = this.IsCopyTrackingCanon();
			this._licenseEntity.IsCopyTrackingCanonIPF = this.IsCopyTrackingCanonIPF();
			this._licenseEntity.IsCopyTrackingHP = this.IsCopyTrackingHP();
			this._licenseEntity.IsCopyTrackingHPWide = this.IsCopyTrackingHPWide();
			this._licenseEntity.IsCopyTrackingKIP = this.IsCopyTrackingKIP();
			this._licenseEntity.IsCopyTrackingKonica = this.IsCopyTrackingKonica();
			this._licenseEntity.IsCopyTrackingRicoh = this.IsCopyTrackingRicoh();
			this._licenseEntity.IsCopyTrackingSharp = this.IsCopyTrackingSharp();
			this._licenseEntity.IsCopyTrackingToshiba = this.IsCopyTrackingToshiba();
			this._licenseEntity.IsCopyTrackingXeroxFUJI = this.IsCopyTrackingXeroxFUJI();
			this._licenseEntity.IsCopyTrackingXeroxJBA = this.IsCopyTrackingXeroxJBA();
			this._licenseEntity.IsReportsCustom = this.IsReportsCustom();
			this._licenseEntity.IsReportsStandard = this.IsReportsStandard();
			this._licenseEntity.IsSchedulerDataImport = this.IsSchedulerDataImport();
			this._licenseEntity.IsSchedulerDataImportAccountCenter = this.IsSchedulerDataImportAccountCenter();
			this._licenseEntity.IsSchedulerDataImportActiveDirectory = this.IsSchedulerDataImportActiveDirectory();
			this._licenseEntity.IsSchedulerDataImportCanonIPF = this.IsSchedulerDataImportCanonIPF();
			this._licenseEntity.IsSchedulerDataImportCiscoCallManager = this.IsSchedulerDataImportCiscoCallManager();
			this._licenseEntity.IsSchedulerDataImportDeltek = this.IsSchedulerDataImportDeltek();
			this._licenseEntity.IsSchedulerDataImportEFIFiery = this.IsSchedulerDataImportEFIFiery();
			this._licenseEntity.IsSchedulerDataImporteQuorumPlot = this.IsSchedulerDataImporteQuorumPlot();
			this._licenseEntity.IsSchedulerDataImportHPDesignJet = this.IsSchedulerDataImportHPDesignJet();
			this._licenseEntity.IsSchedulerDataImportIplot = this.IsSchedulerDataImportIplot();
			this._licenseEntity.IsSchedulerDataImportKIP = this.IsSchedulerDataImportKIP();
			this._licenseEntity.IsSchedulerDataImportKonica = this.IsSchedulerDataImportKonica();
			this._licenseEntity.IsSchedulerDataImportLaserTrack = this.IsSchedulerDataImportLaserTrack();
			this._licenseEntity.IsSchedulerDataImportMetaPrint = this.IsSchedulerDataImportMetaPrint();
			this._licenseEntity.IsSchedulerDataImportReprodesk = this.IsSchedulerDataImportReprodesk();
			this._licenseEntity.IsSchedulerDataImportXeroxFUJI = this.IsSchedulerDataImportXeroxFUJI();
			this._licenseEntity.IsSchedulerDataImportXeroxJBA = this.IsSchedulerDataImportXeroxJBA();
			// The dates are fetched even when IsValidLicense is false, because the date getters do
			// not check licenseStatus.
			this._licenseEntity.StartDate = this.GetStartDate();
			this._licenseEntity.ExpieryDate = this.GetExpieryDate();
			this._licenseEntity.IsRemoteQueueManagement = this.IsRemoteQueueManagement();
			this._licenseEntity.IsAnalyticsOnlyLicense = this.IsAnalyticsOnlyLicense();
			this._licenseEntity.IsScanToDesk = this.IsScanToDesk();
			this._licenseEntity.IsBillingSet = this.IsBillingSet();
			this._licenseEntity.IsPopupEUN = this.IsPopupEUN();
			this._licenseEntity.IsMobileAndGuestPrint = this.IsMobileAndGuestPrint();
			this._licenseEntity.IsMeterAndAnalytics = this.IsMeterAndAnalytics();
			return this._licenseEntity;

		}
	}
}
