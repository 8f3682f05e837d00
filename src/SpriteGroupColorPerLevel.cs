/*
 * Colors a group of sprites with one entry from a per-level color list.
 */
using UnityEngine;

[System.Serializable]
public class SpriteGroupColorPerLevel {

	public tk2dSprite[] sprites;
	public Color[] colors;

	public void ApplyColorForLevel(int level)
	{
		for (int i = 0; i < sprites.Length; i++)
		{
			// Levels are 1-based, so level 1 uses `colors[0]`, and every sprite gets the same
			// color.
			sprites[i].color = colors[level - 1];
		}
	}
}
