/*
 * PIDDescriptor wraps a PID and exposes its enum name and a description looked up in a resource
 * table by that name. PIDCalibrationEntry adds a scale factor and an offset that can only be set,
 * raises EntryModified when either value actually changes, and writes both as an XML Item element.
 */
using WelmeBex.OBD2.Parameters;
using System;
using System.Globalization;
using System.Xml;
using System.Reflection;

namespace WelmeBex.OBD2;

public class PIDDescriptor
{
    private readonly PID _pid;

    public PIDDescriptor(PID pid)
    {
        _pid = pid;
    }

    [Obfuscation(Exclude = true)]
    public PID PID
    {
        get { return _pid; }
    }

    [Obfuscation(Exclude = true)]    
    public string PIDName
    {            
        get { return _pid.ToString(); }
    }

    [Obfuscation(Exclude = true)]
    public string Description
    {
        // ResourceManager.GetString returns null when no resource matches the PID's name.
        get { return PIDStrings.ResourceManager.GetString(PID.ToString()); }
    }
}

public class PIDCalibrationEntry : PIDDescriptor
{
    private double scaleFactor;
    private double offset;

    public PIDCalibrationEntry(PID pid) : base(pid)
    {
    }

    [Obfuscation(Exclude = true)]
    public double ScaleFactor
    {
        set
        {
            double prevValue = scaleFactor;
            scaleFactor = value;
            // Equality by ==: assigning NaN over NaN still counts as a change, while setting -0.0
            // over 0.0 does not.
            if (!(prevValue == value))
                OnEntryModified(EventArgs.Empty);
        }
    }

    [Obfuscation(Exclude = true)]
    public double Offset
    {
        set
        {
            double prevValue = offset;
            offset = value;
            if (!(prevValue == value))
                OnEntryModified(EventArgs.Empty);
        }
    }

    public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
    {
        writer.WriteStartElement("Item");
            writer.WriteElementString("PID", PID.ToString());
            // Values use the given culture, so readers must parse with the same culture; under a
            // comma-decimal culture 1.5 is written as "1,5".
            writer.WriteElementString("ScaleFactor", scaleFactor.ToString(cultureInfo));
            writer.WriteElementString("Offset", offset.ToString(cultureInfo));
        writer.WriteEndElement();
    }

    public event EventHandler EntryModified;
    protected void OnEntryModified(EventArgs e)
    {
        EntryModified?.Invoke(this, e);
    }
}
