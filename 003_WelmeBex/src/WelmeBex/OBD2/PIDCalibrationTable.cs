using WelmeBex.OBD2.Parameters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using WelmeBex.Core;
using System.IO;

namespace WelmeBex.OBD2;

/// <summary>
/// Holds calibration entries keyed by PID and saves them as XML. SetCalEntry updates an existing
/// entry in place or adds a new one, and each entry added through it is subscribed so any later
/// real change to its values sets IsModified. Save writes a Main root holding a Version element and
/// a PIDCalibrationTable element with one Item per entry, then records the file name and clears
/// IsModified.
/// </summary>
public class PIDCalibrationTable
{
    private static readonly string FileVersion = "1.0";

    private readonly Dictionary<PID, PIDCalibrationEntry> calibrationTable;
    private string fileName;
    private bool isModified;

    public PIDCalibrationTable(string fileName)
    {
        // Entries already in EnhancedDevice.DefaultPIDCalibrationSettings are not subscribed here,
        // so their changes do not set IsModified.
        calibrationTable = EnhancedDevice.DefaultPIDCalibrationSettings;
        this.fileName = fileName;
    }

    private PIDCalibrationTable()
    {
        calibrationTable = new Dictionary<PID, PIDCalibrationEntry>();
    }

    public string FileName
    {
        get { return fileName; }
        private set { fileName = value; }
    }

    public bool IsModified
    {
        get { return isModified; }
        private set { isModified = value; }
    }

    public bool IsEmpty
    {
        get
        {
            return (calibrationTable.Count == 0);
        }
    }

    public void SetCalEntry(PID pid, double scaleFactor, double offset)
    {
        PIDCalibrationEntry calEntry;
        if (calibrationTable.TryGetValue(pid, out calEntry))
        {
            calEntry.ScaleFactor = scaleFactor;
            calEntry.Offset = offset;
        }
        else
        {
            // A new entry's setters fire EntryModified before addNewCalibrationEntry subscribes,
            // so adding an entry does not set IsModified; updating an existing subscribed entry
            // with a different value does.
            calEntry = new PIDCalibrationEntry(pid);
            calEntry.ScaleFactor = scaleFactor;
            calEntry.Offset = offset;
            addNewCalibrationEntry(calEntry);
        }            
    }

    private void addNewCalibrationEntry(PIDCalibrationEntry calEntry)
    {
        calEntry.EntryModified += calEntry_EntryModified;
        calibrationTable.Add(calEntry.PID, calEntry);
    }

    public void Remove(PID pid)
    {
        // Unknown PIDs are ignored, and removing an entry does not set IsModified.
        if (calibrationTable.ContainsKey(pid))
            calibrationTable.Remove(pid);
    }

    private void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
        writer.WriteStartElement("PIDCalibrationTable");
        foreach (var entry in calibrationTable.Values)
            entry.ToXml(writer, cultureInfo);
        writer.WriteEndElement();
    }

    public void Save(string fileName)
    {
        try
        {
            using (XmlWriter writer = XmlWriter.Create(fileName))
            {
                writer.WriteStartElement("Main");
                {
                    writer.WriteElementString("Version", FileVersion);
                    // Numbers are written using EnhancedDevice.SystemCultureInfo, so a reader must
                    // parse them with that culture.
                    ToXml(writer, EnhancedDevice.SystemCultureInfo);
                }
                writer.WriteEndElement();
            }
        }
        catch { throw; }
        // Reached only after the write succeeds; a failed write rethrows and leaves the old file
        // name and IsModified unchanged.
        this.fileName = fileName;
        isModified = false;                      
    }

    private void calEntry_EntryModified(object sender, EventArgs e)
    {
        isModified = true;
    }
}
