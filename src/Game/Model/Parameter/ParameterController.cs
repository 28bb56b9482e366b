/*
 * Creates parameter view models from key and value strings and parses their string values as float
 * or int when needed.
 */
using UnityEngine;
using Common;

public class ParameterController : ParameterControllerBase
{
    public override void InitializeParameter(ParameterViewModel parameter)
    {
    }

    public static float ValueAsFloat(ParameterViewModel parameter)
    {
        // The invariant culture makes "0.5" parse the same whatever the system locale is.
        return float.Parse(parameter.Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public static int ValueAsInt(ParameterViewModel parameter)
    {
        return int.Parse(parameter.Value);
    }

    public ParameterViewModel CreateParameter(string key, string value)
    {
        ParameterViewModel model = CreateParameter();
        model.Key = key;
        model.Value = value;
        return model;
    }
}
