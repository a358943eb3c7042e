/*
 * Holds one terrain theme's prefabs, skybox, light rotation angles and level-title colour.
 */
using UnityEngine;

public class MazeElements : MonoBehaviour
{
	public Transform floor_10x10;
	public Transform wall_02x02;
	public Transform wall_08x02;
	public Material skybox;
	public float rotateX;
	public float rotateY;
	public float rotateZ;
    public Color color;
}
