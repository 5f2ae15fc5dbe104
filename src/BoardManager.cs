/*
 * Builds a grid of floor tiles when BuildBoard is called, under a new parent named Board that also
 * gets an AudioSource and an ObjectSpawnAnimator. Tiles alternate between the dark and light
 * prefabs. Each is tagged floortile, which is the tag LevelManager counts, and each gets a
 * DirectionLocker.
 */
using UnityEngine;

public class BoardManager : MonoBehaviour {


	[Header ("Parameters")]	
	public Vector3 startPos;
	public int dimenX;
	public int dimenZ;

	[Header ("Game Objects")]	
	public GameObject tileDark;
	public GameObject tileLight;

	public int boardSize;

	// Use this for initialization
	void Start () {
	
	}
	
	public void BuildBoard () {

		GameObject holder = new GameObject ();
		holder.name = "Board";
		holder.AddComponent<AudioSource>();
		holder.AddComponent<ObjectSpawnAnimator>();


		// Loop counters step by boardSize, so each counter is both the world offset from startPos
		// and a multiple of the cell index; with boardSize 2 and dimenZ 3, i takes 0, 2 and 4.
		for (int i = 0; i < (dimenZ * boardSize); i = i + boardSize) {
			for (int j = 0; j < (dimenX * boardSize) ; j = j + boardSize ) {
				// Colour comes from the parity of the summed cell indices, so the second tile along x is dark.
				if ((i + j) / boardSize % 2 == 1) {
					GameObject tile = Instantiate (tileDark, new Vector3 (startPos.x + j, startPos.y, startPos.z + i), Quaternion.identity);
					tile.transform.SetParent (holder.transform);
					tile.name = "Tile_" + i + j;
					tile.tag = "floortile";
					tile.AddComponent<DirectionLocker>();
				}

				else {
					GameObject tile = Instantiate (tileLight, new Vector3 (startPos.x + j, startPos.y, startPos.z + i), Quaternion.identity);
					tile.transform.SetParent (holder.transform);
					tile.name = "Tile_" + i + j;
					tile.tag = "floortile";
					tile.AddComponent<DirectionLocker>();
				}
			}
		}

	}

}
