/*
 * Controller for key/value property view models that adds a helper which builds one property and
 * fills in both its key and its value in one call.
 */
using UnityEngine;

public class PropertyController : PropertyControllerBase
{
    public PropertyController()
    {
    }

    public override void InitializeProperty(PropertyViewModel property)
    {
    }
    
    public PropertyViewModel CreateProperty(string key, string value)
    {
        PropertyViewModel result = CreateProperty();
        result.Key = key;
        result.Value = value;
        return result;
    }
}
