/*
 * Carries the options for exporting activity data: delimiter and specifier choices, a date range,
 * a search value, column names and user grid settings. The three lookup dictionaries are not
 * stored; each read of ColumnDelits, RowDelits or ColSpecifier asks a fresh StaticActivityData for
 * its table. Their backing fields are only assigned and returned, never read on their own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data
{
        public class ActivityExport
    {
            Dictionary<string, string> _ColumnDelits = null;
            Dictionary<string, string> _RowDelits = null;
            Dictionary<string, string> _ColSpecifier = null;
            ActivityUserSettings _objAusGridSettings = null;

            [Display(Name = "Replace column delimiter with spaces")]
            public bool ReplaceColumn { get; set; }

            [Display(Name = "Column header")]
            public bool IsColumnHeadersExist { get; set; }
            public string ColumnDelimiter { get; set; }
            public string RowDelimiter { get; set; }
            public string ColumnSpecifier { get; set; }          
            public DateTime ExportStartDate { get; set; }
            public DateTime ExportEndDate { get; set; }
            public int SearchVal { get; set; }
            public string[] ColNameArr { get; set; }

            [Display(Name = "Column Delimiter")]
            public Dictionary<string, string> ColumnDelits
            {
                get
                {
                    // Each get builds a new StaticActivityData and overwrites the field instead of
                    // reusing an earlier result. Callers therefore always get whatever that class
                    // supplies at the moment of the call.
                    _ColumnDelits = new StaticActivityData().ColumnDelits;
                    return _ColumnDelits;
                }
            }

            [Display(Name = "Row Delimiter")]
            public Dictionary<string, string> RowDelits
            {
                get
                {
                    _RowDelits = new StaticActivityData().RowDelits;
                    return _RowDelits;
                }
            }
            [Display(Name = "Column Specifier")]
            public Dictionary<string, string> ColSpecifier
            {
                get
                {
                    _ColSpecifier = new StaticActivityData().ColSpecifier;
                    return _ColSpecifier;
                }
            }

            /// <summary>
            /// Plain get/set over _objAusGridSettings, which stays null until a caller assigns it.
            /// </summary>
            public ActivityUserSettings objAusGridSettings
            {
                get
                {
                    return _objAusGridSettings;
                }
                set
                {
                    _objAusGridSettings = value;
                }
            }
        }


        public class ActivityExportBindings
        {
            
            /// <summary>
            /// Only a parameterless constructor; the class declares no members to bind.
            /// </summary>
            public ActivityExportBindings()
            {}
        }
    }
