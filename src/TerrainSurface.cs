using UnityEngine;

public class TerrainSurface : MonoBehaviour {

	/// <summary>
	/// Returns the splat weights of the single alphamap cell under worldPos, one entry per terrain
	/// texture.
	/// </summary>
	public static float[] GetTextureMix (Vector3 worldPos) {

		Terrain ter = Terrain.activeTerrain;
		TerrainData terData = ter.terrainData;
		Vector3 terPos = ter.transform.position;

		// calculate which splat map cell the worldPos falls within (ignoring y)
		int mapX = (int)(((worldPos.x - terPos.x) / terData.size.x) * terData.alphamapWidth);
		int mapZ = (int)(((worldPos.z - terPos.z) / terData.size.z) * terData.alphamapHeight);

		// get the splat data for this cell as a 1x1xN 3d array (where N = number of textures)
		float[,,] splatmapData = terData.GetAlphamaps(mapX, mapZ, 1, 1);

		// extract the 3D array data to a 1D array:
		float[] cellMix = new float[splatmapData.GetUpperBound(2) + 1];

		for(int n=0; n<cellMix.Length; ++n)
		{
			cellMix[n] = splatmapData[0,0,n];
		}
		return cellMix;
	}

	/// <summary>
	/// Index of the heaviest texture at worldPos; ties keep the lower index, and an all-zero mix
	/// returns 0.
	/// </summary>
	public static int GetMainTexture (Vector3 worldPos) {

		// returns an array containing the relative mix of textures
		// on the main terrain at this world position.

		// the number of values in the array will equal the number
		// of textures added to the terrain.

		float[] mix = GetTextureMix(worldPos);

		float maxMix = 0;
		int maxIndex = 0;

		// loop through each mix value and find the maximum
		for(int n=0; n<mix.Length; ++n)
		{
			if (mix[n] > maxMix)
			{
				maxIndex = n;

				maxMix = mix[n];
			}
		}
		return maxIndex;
	}
}
