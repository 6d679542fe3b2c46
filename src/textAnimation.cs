using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Reveals each string one more character every Speed seconds.
/// </summary>
public class textAnimation : MonoBehaviour 
{
	public Text TextArea;
	
	int stringIndex;
	int CharIndex;
	public string[] Strings;
	public float Speed = 0.1f;
	
	
	void Start () 
	{
		StartCoroutine ("DisplayTimer");
	}
	void Update () 
	{
	}
	IEnumerator DisplayTimer()
	{
		while (true) 
		{
			yield return new WaitForSeconds (Speed);
			
			// The <= check lets Substring reach the full length, so the last character appears.
			// Then the next string starts from its first character; the last one stays shown.
			if (CharIndex <= Strings [stringIndex].Length) 
			{
				TextArea.text = Strings [stringIndex].Substring (0, CharIndex);
				CharIndex++;
			}
			else if (stringIndex < Strings.Length - 1)
			{
				stringIndex++;
				CharIndex = 0;
			}
		}
	}
}
