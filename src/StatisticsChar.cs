/*
 * Serializable record of a character's name, power value and sprite, usable as a serialized field.
 */
using UnityEngine;

[System.Serializable]
public class StatisticsChar
{
	public string Name;
	public int Power;
	public Sprite Sprite;
}
