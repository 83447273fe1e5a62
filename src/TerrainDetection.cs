using UnityEngine;

public class TerrainDetection : MonoBehaviour {

	public Terrain myTerrain;
	public TerrainData myTerrainData;
	public Texture2D[] terrainTexture;

	// Use this for initialization
	void Start () {
		myTerrain = Terrain.activeTerrain;
		myTerrainData = Terrain.activeTerrain.terrainData;		
	}
	
	// Update is called once per frame
	void Update () {

		// Logs the index of the dominant terrain texture under this object every frame.
		Debug.Log(TerrainSurface.GetMainTexture(transform.position));

	}
}
