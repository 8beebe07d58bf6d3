/*
 * Loads a native license library at run time and exposes its exported functions as ordinary
 * managed methods. Init loads the library by path, looks up each export by name and turns each
 * address into a Cdecl delegate stored in a private field, and the public methods then call those
 * delegates. Init must succeed before any other method is used: a delegate field that is still
 * null makes its call throw, which each method catches and logs, returning false, 0 or an empty
 * string instead. Integer results from the native side become bool by treating any nonzero value
 * as true, while the two date exports return pointers to ANSI strings. The finalizer unloads the
 * library through the handle Init kept.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using DalvoZa.Licensing.Properties;
using DalvoZa.LogManagement;

namespace DalvoZa.License
{
    /// <summary>
    /// Holds one library handle and one delegate per export. An instance is usable only after a
    /// successful Init, and the handle lives until the finalizer runs.
    /// </summary>
    public class AbacusLicenseWrapperManaged
    {

        /// <summary>
        /// Each delegate type mirrors one native export's signature. Cdecl means the caller clears
        /// the stack, so a mismatch with the native convention or parameter types corrupts the
        /// call. A bool return uses the default four-byte Win32 BOOL marshalling.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool delegateSetLicense(string LicenseXML, string MachineID, out string ErrorCode);
        private delegateSetLicense FunPtrSetLicense = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateGetModuleCount(string ModuleName, int count);
        private delegateGetModuleCount FunPtrGetModuleCount = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateIsLicenseValid(string Name);
        private delegateIsLicenseValid FunPtrIsLicenseValid = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateIsLicenseModuleValid(string ModuleName, bool isValid);
        private delegateIsLicenseModuleValid FunPtrIsLicenseModuleValid = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateIsTrailLicense(string ModuleName);
        private delegateIsTrailLicense FunPtrIsTrailLicense = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateIsRegularLicense(string ModuleName);
        private delegateIsRegularLicense FunPtrIsRegularLicense = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateIsFreeLicense(string ModuleName);
        private delegateIsFreeLicense FunPtrIsFreeLicense = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateIsLicenseValidEx(string JobIdentifier);
        private delegateIsLicenseValidEx FunPtrIsLicenseValidEx = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int delegateIsLicenseModuleFeatureEnabled(string ModuleName, string FeatureName);
        private delegateIsLicenseModuleFeatureEnabled FunPtrIsLicenseModuleFeatureEnabled = null;

        /// <summary>
        /// Both locking codes come back through out parameters, which the marshaller converts from
        /// native strings after the call returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool delegateGetComputerLockingCode(out string MainLockingCode, out string LockingCode);
        private delegateGetComputerLockingCode FunPtrGetComputerLockingCode = null;
 
        /// <summary>
        /// These two exports return a raw pointer rather than a string, so the wrapper reads the
        /// text itself with Marshal.PtrToStringAnsi.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr delegateGetLicenseStartDate();
        private delegateGetLicenseStartDate FunPtrGetLicenseStartDate = null;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr delegateGetLicenseExpieryDate();
        private delegateGetLicenseExpieryDate FunPtrGetLicenseExpieryDate = null;

        /// <summary>
        /// CharSet.Auto selects the Unicode form of LoadLibrary on current Windows, so the path is
        /// passed as a wide string.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// Export names inside a DLL are stored as ANSI text, so GetProcAddress takes the procedure
        /// name as ANSI.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        /// <summary>
        /// Returns 0 on failure, which the finalizer checks.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int FreeLibrary(System.IntPtr hModule);

        [DllImport("User32.dll",CharSet = CharSet.Unicode)]
        public static extern int MessageBox(IntPtr h, string m, string c, int type);
     


        /// <summary>
        /// Handle returned by LoadLibrary. It stays IntPtr.Zero until Init loads the library, and
        /// it is the handle the finalizer releases.
        /// </summary>
        private IntPtr DllHandle = IntPtr.Zero;

        public AbacusLicenseWrapperManaged()
        {

        }


        /// <summary>
        /// This function loads the AbacusLicenseWrapper dll and gets references to all the functions.
        /// </summary>
        /// <param name="PathName"> The location of the dll </param>
        /// <returns> true - when all functions are loaded, false - otherwise </returns>
        public bool Init(string PathName)
        {
    
            // Any exception from the lookups below is logged and turned into a false result, so
            // callers only ever see true or false.
            try
            {

                // PathName may be a full path or a bare file name; for a bare name Windows applies
                // its normal DLL search order.
                DllHandle = LoadLibrary(PathName);

                // A zero handle means the library could not be loaded. No delegates are set in
                // that case, so every later call falls into its own catch block.
                if (IntPtr.Zero == DllHandle)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot Load AbacusLicenseWrapper.dll");
                    return false;
                }

                // Ret is reused for each export address in turn.
                IntPtr Ret = IntPtr.Zero;

                #region SetLicense
                // Each region resolves one export by its exact, case-sensitive name and stops Init
                // at the first failure. The delegate fields for the exports that come later then
                // stay null, and their wrapper methods return defaults.
                Ret = GetProcAddress(DllHandle, "SetLicense");
                // GetDelegateForFunctionPointer throws when Ret is zero, which is what
                // GetProcAddress returns for an unknown name. That case therefore reaches the
                // catch block below, and Init returns false.
                FunPtrSetLicense = (delegateSetLicense)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateSetLicense));
                if (null == FunPtrSetLicense)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function SetLicense of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region GetModuleCount
                Ret = GetProcAddress(DllHandle, "GetModuleCount");
                FunPtrGetModuleCount = (delegateGetModuleCount)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateGetModuleCount));
                if (null == FunPtrGetModuleCount)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function of 'GetModuleCount' of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region IsLicenseValid
                Ret = GetProcAddress(DllHandle, "IsLicenseValid");
                FunPtrIsLicenseValid = (delegateIsLicenseValid)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateIsLicenseValid));
                if (null == FunPtrIsLicenseValid)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function of 'IsLicenseValid' of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region IsLicenseModuleValid
                Ret = GetProcAddress(DllHandle, "IsLicenseModuleValid");
                FunPtrIsLicenseModuleValid = (delegateIsLicenseModuleValid)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateIsLicenseModuleValid));
                if (null == FunPtrIsLicenseModuleValid)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function IsLicenseModuleValid of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region IsTrailLicense
                Ret = GetProcAddress(DllHandle, "IsTrailLicense");
                FunPtrIsTrailLicense = (delegateIsTrailLicense)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateIsTrailLicense));
                if (null == FunPtrIsTrailLicense)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function IsTrailLicense of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region IsRegularLicense
                Ret = GetProcAddress(DllHandle, "IsRegularLicense");
                FunPtrIsRegularLicense = (delegateIsRegularLicense)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateIsRegularLicense));
                if (null == FunPtrIsRegularLicense)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function IsRegularLicense of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region IsFreeLicense
                Ret = GetProcAddress(DllHandle, "IsFreeLicense");
                FunPtrIsFreeLicense = (delegateIsFreeLicense)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateIsFreeLicense));
                if (null == FunPtrIsFreeLicense)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function IsFreeLicense of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region IsLicenseValidEx
                Ret = GetProcAddress(DllHandle, "IsLicenseValidEx");
                FunPtrIsLicenseValidEx = (delegateIsLicenseValidEx)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateIsLicenseValidEx));
                if (null == FunPtrIsLicenseValidEx)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function IsLicenseValidEx of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region IsLicenseModuleFeatureEnabled
                Ret = GetProcAddress(DllHandle, "IsLicenseModuleFeatureEnabled");
                FunPtrIsLicenseModuleFeatureEnabled = (delegateIsLicenseModuleFeatureEnabled)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateIsLicenseModuleFeatureEnabled));
                if (null == FunPtrIsLicenseModuleFeatureEnabled)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function IsLicenseModuleFeatureEnabled of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region GetComputerLockingCode
                Ret = GetProcAddress(DllHandle, "GetComputerLockingCode");
                FunPtrGetComputerLockingCode = (delegateGetComputerLockingCode)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateGetComputerLockingCode));
                if (null == FunPtrGetComputerLockingCode)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function GetComputerLockingCode of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region GetLicenseStartDate
                Ret = GetProcAddress(DllHandle, "GetLicenseStartDate");
                FunPtrGetLicenseStartDate = (delegateGetLicenseStartDate)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateGetLicenseStartDate));
                if (null == FunPtrGetLicenseStartDate)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function GetLicenseStartDate of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

                #region GetLicenseExpieryDate
                // This is the last export resolved. Reaching the return after this region means
                // every GetProcAddress lookup produced a usable address.
                Ret = GetProcAddress(DllHandle, "GetLicenseExpieryDate");
                FunPtrGetLicenseExpieryDate = (delegateGetLicenseExpieryDate)Marshal.GetDelegateForFunctionPointer(Ret, typeof(delegateGetLicenseExpieryDate));
                if (null == FunPtrGetComputerLockingCode)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot initialize the pointer to function GetLicenseExpieryDate of AbacusLicenseWrapper.dll");
                    return false;
                }
                #endregion

            }

            catch (Exception ex)
            {
                // The exception detail goes to the log only; the caller receives just false.
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init.");
                return false;
            }

            return true;

        }

        /// <summary>
        /// The finalizer runs on the garbage collector's finalizer thread at an unspecified time
        /// after the instance becomes unreachable. The native library therefore stays loaded at
        /// least as long as this object is reachable.
        /// </summary>
        ~AbacusLicenseWrapperManaged()
        {

            try
            {
                
                // FreeLibrary returns 0 on failure. The failure is only logged because a finalizer
                // has no caller to report to.
                if (FreeLibrary(DllHandle) == 0)
                {
                    LogHelper.LogError("AbacusLicenseWrapperManaged.Init - Cannot Unload AbacusLicenseWrapper.dll");
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init. Cannot Unload");
            }
       
        }


        /// <summary>
        /// Sets the licenses for the application from the license XML for the given machine.
        /// When the licenses are not set, the function returns false and the ErrorCode is set accordingly.
        /// </summary>
        /// <param name="LicenseXML"> The license XML </param>
        /// <param name="MachineID"> The machine identifier </param>
        /// <param name="ErrorCode"> The error code in case of error, may be be ignored in case of success</param>
        /// <returns> True - when all licenses are successfully set false - otherwise </returns>
        public bool SetLicense(string LicenseXML, string MachineID, out string ErrorCode)
        {
            bool returnstatus = false;
            // ErrorCode is set before the call so it holds an empty string if the native call
            // throws, for example when Init has not run and the delegate is null.
            ErrorCode = string.Empty;

            try
            {
                // The native result and error text are passed straight through to the caller. On
                // an exception, returnstatus stays false.
                returnstatus = FunPtrSetLicense(LicenseXML, MachineID, out ErrorCode);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init SetLicense");
            }

            return returnstatus;
        }


        /// <summary>
        /// Forwards ModuleName and count unchanged and returns the native integer. Because 0 is
        /// also what comes back when the call throws, a zero result alone does not tell a failure
        /// apart from a real count of zero.
        /// </summary>
        public int GetModuleCount(string ModuleName, int count = 0)
        {
            int returnstatus = 0;

            try
            {
                returnstatus = FunPtrGetModuleCount(ModuleName, count);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init GetModuleCount");
            }

            return returnstatus;
        }

        public bool IsLicenseValid(string Name)
        {
            bool bValid = false;

            try
            {
                // Any nonzero native result counts as valid: 1 or -1 give true, while 0 gives
                // false.
                if (FunPtrIsLicenseValid(Name) != 0)
                {
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init IsLicenseValid");
            }

            return bValid;
        }

        /// <summary>
        /// The isValid argument is forwarded to the native call as given. The returned bool comes
        /// only from the native result, nonzero meaning true.
        /// </summary>
        public bool IsLicenseModuleValid(string ModuleName, bool isValid = false)
        {
            bool bValid = false;

            try
            {
                if (FunPtrIsLicenseModuleValid(ModuleName, isValid) != 0)
                {
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init IsLicenseModuleValid");
            }

            return bValid;
        }

        public bool IsLicenseModuleFeatureEnabled(string ModuleName,string FeatureName)
        {
            bool bValid = false;

            try
            {
                // Both names are passed through unchanged. A nonzero result means enabled, and an
                // exception or a missing delegate yields false.
                if (FunPtrIsLicenseModuleFeatureEnabled(ModuleName, FeatureName) != 0)
                {
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init IsLicenseModuleFeatureEnabled");
            }

            return bValid;
        }
        /// <summary>
        /// Asks the native side about the trial state of ModuleName. Only a nonzero native result
        /// gives true, so a failed call cannot be mistaken for a trial license.
        /// </summary>
        public bool IsTrailLicense(string ModuleName)
        {
            bool bValid = false;

            try
            {
                if (FunPtrIsTrailLicense(ModuleName) != 0)
                {
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init IsTrailLicense");
            }

            return bValid;
        }

        /// <summary>
        /// Same pattern as IsTrailLicense but for a regular license. A call that throws returns
        /// false, the same as a native 0.
        /// </summary>
        public bool IsRegularLicense(string ModuleName)
        {
            bool bValid = false;

            try
            {
                if (FunPtrIsRegularLicense(ModuleName) != 0)
                {
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init IsRegularLicense");
            }

            return bValid;
        }

        /// <summary>
        /// Same pattern for a free license. A nonzero native result is the only way to get true.
        /// </summary>
        public bool IsFreeLicense(string ModuleName)
        {
            bool bValid = false;

            try
            {
                if (FunPtrIsFreeLicense(ModuleName) != 0)
                {
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init IsFreeLicense");
            }

            return bValid;
        }

        /// <summary>
        /// Takes a job identifier rather than a module name and passes it to the native
        /// IsLicenseValidEx. A nonzero result gives true.
        /// </summary>
        public bool IsLicenseValidEx(string JobIdentifier)
        {
            bool bValid = false;

            try
            {
                if (FunPtrIsLicenseValidEx(JobIdentifier) != 0)
                {
                    bValid = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init IsLicenseValidEx");
            }

            return bValid;
        }

        public bool GetComputerLockingCode(out string MainLockingCode, out string LockingCode)
        {
            bool returnstatus = false;
            // Both out strings are preset to empty so they still hold a value if the native call
            // throws. On success they hold whatever the native side returned.
            MainLockingCode = string.Empty;
            LockingCode = string.Empty;

            try
            {
                // The native bool result is returned unchanged; the out values are worth reading
                // only when it is true.
                returnstatus = FunPtrGetComputerLockingCode(out MainLockingCode, out LockingCode);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init GetComputerLockingCode");
            }

            return returnstatus;
        }

        /// <summary>
        /// Returns the start date text exactly as the native side formats it, without parsing it
        /// into a DateTime.
        /// </summary>
        public string GetLicenseStartDate()
        {
            string szStartDate = string.Empty;

            try
            {
                IntPtr Ret = IntPtr.Zero;
                Ret = FunPtrGetLicenseStartDate();
                // PtrToStringAnsi reads bytes up to the first null terminator and returns null for
                // a zero pointer. The result can therefore be null as well as empty, and callers
                // should check for both.
                szStartDate = Marshal.PtrToStringAnsi(Ret);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init GetLicenseStartDate");
            }

            return szStartDate;
        }

        /// <summary>
        /// Mirrors GetLicenseStartDate for the expiry date: an empty string when the call throws,
        /// and the native text otherwise.
        /// </summary>
        public string GetLicenseExpieryDate()
        {
            string szExpieryDate = string.Empty;
            
            try
            {
                IntPtr Ret = IntPtr.Zero;
                Ret = FunPtrGetLicenseExpieryDate();
                // As with the start date, a zero pointer from the native side gives null here
                // rather than an empty string.
                szExpieryDate = Marshal.PtrToStringAnsi(Ret);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "AbacusLicenseWrapperManaged.Init GetLicenseExpieryDate");
            }

            return szExpieryDate;
        }
    }
}
