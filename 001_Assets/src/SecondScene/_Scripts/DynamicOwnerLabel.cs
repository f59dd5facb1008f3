/*
 * Once at start, sets this object's TextMesh to the MA_SpellOwner ownerName on parentObject plus
 * "'s Shuttle".
 */
using UnityEngine;

public class DynamicOwnerLabel : MonoBehaviour
{
	public string label = string.Empty;
	public Transform parentObject;
	private MA_SpellOwner OwnerNameScrpt;
	
	void Start ()
	{
		OwnerNameScrpt = parentObject.GetComponent <MA_SpellOwner>();
		if (OwnerNameScrpt != null)
		{
			label = OwnerNameScrpt.ownerName + "'s Shuttle";
			TextMesh textMesh = transform.GetComponent<TextMesh>();
			textMesh.text = label;
		}
	}
	
}
