/*
 * Reflection helpers that copy values by matching member names. CopyValue writes each public field
 * of origin into any writable public property of target with the same name. CopyEty copies public
 * fields with matching names between two DHCharacter objects, after logging the source field
 * names. Start and Update are empty.
 */
using UnityEngine;
using System.Reflection;

public class test001 : MonoBehaviour {
    public test001() {
    }
    void Start() {
	
	}
	
	void Update() {
	}
	
	public static void CopyValue(object origin, object target)
	{
		// Uses runtime types, so members declared on subclasses take part too.
		PropertyInfo[] properties = target.GetType().GetProperties();
		FieldInfo[] fields = origin.GetType().GetFields();
		for (int i = 0; i < fields.Length; i++)
		{
			for (int j = 0; j < properties.Length; j++)   
			{
				// This logs once per field-and-property pair, so the log count is the product of
				// both array lengths.
				Debug.Log("properties[" + j + "].Name=" + properties[j].Name);

				if ((fields[i].Name == properties[j].Name))
                {
                    if (properties[j].CanWrite)
                    {
                        // No type check is made; if the field value does not fit the property
                        // type, SetValue throws.
                        properties[j].SetValue(target, fields[i].GetValue(origin), null);
                    }
				}
			}
		}
	}

	public static void CopyEty(DHCharacter from, DHCharacter to)
	{
		FieldInfo[] fromFields = from.GetType().GetFields();
		FieldInfo[] toFields = to.GetType().GetFields();

		for (int i = 0; i < fromFields.Length; i++)
		{
			Debug.Log (i + "" + fromFields[i].Name);
		}

		int toFields_length = toFields.Length;

		for (int i = 0, iLen = fromFields.Length; i < iLen; ++i)
		{
			for (int j = 0; j < toFields_length; ++j)
            {
				if ((toFields[j].Name != fromFields[i].Name))
                {
					continue;
				}
				
				toFields[j].SetValue(to, fromFields[i].GetValue(from));
				// Copying stops at the first target field whose name matches.
				break;
			}
		}
	}
}
