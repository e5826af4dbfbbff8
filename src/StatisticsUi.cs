/*
 * Serializable group holding a zone object and the Text fields that show a name and a power.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StatisticsUi
{
	public GameObject Zone;
	public Text Name;
	public Text Power;
}
