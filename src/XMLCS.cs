/*
 * Keeps one object as XML text under the single PlayerPrefs key xml. Saving serializes the object
 * by its runtime type, loading deserializes the text into a new instance, and deleting clears the
 * stored text.
 */
using System.Xml.Serialization;
using UnityEngine;
using System.IO;

/// <summary>
/// XML Class - Saving and loading functions!
/// </summary>
public static class XMLCS
{
	public static void SaveFile(object dataObject){
		SerializeObject (dataObject);
	}
	
	/// <summary>
	/// The argument only supplies the type; the result is a new object that callers must cast.
	/// </summary>
	public static object LoadFile(object dataObject){
		return DeserializeObject (dataObject);
	}

	public static void DeleteFile(){
		// The key is kept but its text is cleared, so XMLAS then finds no save and builds a
		// default one.
		PlayerPrefs.SetString("xml", string.Empty);
	}

	private static void SerializeObject(object dataObject)
	{
		XmlSerializer xs = new XmlSerializer(dataObject.GetType());
		StringWriter sw = new StringWriter ();
		xs.Serialize (sw, dataObject);
		PlayerPrefs.SetString ("xml", sw.ToString ());
	}

	private static object DeserializeObject(object dataObject)
	{
		XmlSerializer xs = new XmlSerializer(dataObject.GetType());
		string xmlString = PlayerPrefs.GetString ("xml");
		StringReader sr = new StringReader (xmlString);
		object dataObjcet = xs.Deserialize (sr);
		return dataObjcet;
	}
}
