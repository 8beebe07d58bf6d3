/*
 * Reads a plain-text file of per-queue printer statistics into a list of PrinterStats records.
 * ReadFile walks the file line by line, opens a new record at each bracketed header, and fills
 * that record from the key=value lines under it. A record joins the list when the next header
 * appears or the file ends. A missing file or a read exception is logged, and the records
 * collected up to then are returned, possibly none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalvoZa.Common;

namespace DalvoZa.Popup.Service
{
    public class PrinterStatsHelper
    {
        /// <summary>
        /// Read the printer stats file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public List<PrinterStats> ReadFile(string filePath)
        {
            var result = new List<PrinterStats>();
            try
            {
                // A missing file gives an empty list rather than null, so callers can iterate the
                // result without a check.
                if (!File.Exists(filePath))
                {
                    LogManagement.LogHelper.LogError("PrinterStatsHelper : traking printer stats file not exist.");
                    return result;
                }

                using (var reader = new StreamReader(filePath))
                {
                    PrinterStats currentEntry = null;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // After trimming, indented lines still parse and whitespace-only lines are
                        // skipped.
                        line = line.Trim();
                        if (string.IsNullOrEmpty(line))
                            continue;

                        // detect section header [QueueName]
                        if (line.StartsWith("[") && line.EndsWith("]"))
                        {
                            // A new header means the previous section is complete. For "[Q1]",
                            // Substring(1, 4 - 2) gives "Q1", and "[]" gives an empty QueueName.
                            if (currentEntry != null)
                                result.Add(currentEntry);

                            currentEntry = new PrinterStats
                            {
                                QueueName = line.Substring(1, line.Length - 2)
                            };
                        }
                        else if (currentEntry != null)
                        {
                            // parse key=value pairs
                            var parts = line.Split(new[] { '=' }, 2);
                            // Splitting into at most two parts keeps any later '=' in the value,
                            // so "LastError=a=b" gives "a=b". Lines with no '=' are skipped, as
                            // are lines before the first header.
                            if (parts.Length == 2)
                            {
                                var key = parts[0].Trim();
                                var value = parts[1].Trim();
                                // Unknown keys are ignored, and a repeated key overwrites the
                                // earlier value.
                                switch (key)
                                {
                                    case "JobCount":
                                        currentEntry.JobCount = value.AsInt(0);
                                        break;
                                    case "LastJobName":
                                        currentEntry.LastJobName = value;
                                        break;
                                    case "LastJobDate":
                                        currentEntry.LastJobDate = value;
                                        break;
                                    case "LastError":
                                        currentEntry.LastError = value;
                                        break;
                                }
                            }
                        }
                    }

                    // Add last section
                    if (currentEntry != null)
                        result.Add(currentEntry);
                }
            }
            catch (Exception ex)
            {
                // Records added before the exception are still returned, but the section being
                // parsed is dropped.
                LogManagement.LogHelper.LogException(ex, "PrinterStatsHelper.ReadFile :  Exception occured.");
            }
            return result;
        }
    }

    [Serializable]
    public class PrinterStats
    {
        public string QueueName { get; set; }
        public int JobCount { get; set; }
        public string LastJobName { get; set; }
        public string LastJobDate { get; set; }
        public string LastError { get; set; }
    }
}
