/*
 * Carries a path, a pattern, an activity date and project, phase, BC and CF text across the native
 * boundary as one flat value. Each string field is followed by a one-byte flag.
 */
using System;
using System.Runtime.InteropServices;

namespace DalvoZa.Popup.Application
{
	public struct BPHelperParams
	{
		/// <summary>
		/// ByValTStr stores 261 characters inline, so a longer path is cut to fit along with its
		/// terminator. The field order sets the native layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
		public string InPath;

		public byte PathChkType;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string InPattern;

		public byte PatReadType;

        public Int32 ActivityDate;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string OutProj;

		public byte ProjCmpType;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string OutPhase;

		public byte PhaseCmpType;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string OutBC;

		public byte BcCmpType;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
		public string OutCF;

		public byte CfCmpType;
	}
}
