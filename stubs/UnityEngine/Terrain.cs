// Stand-in for the Unity engine's terrain (UnityEngine): the active terrain and the texture-weight
// map (alphamap) that the host fills and the scripts read.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds one alphamap that the host sets and scripts read back in slices.
    /// </summary>
    public class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();

        public static Terrain activeTerrain
        {
            get
            {
                return Host.objects.Where(o => o.activeInHierarchy)
                    .Select(o => o.GetComponent<Terrain>())
                    .FirstOrDefault(t => t != null && t.enabled);
            }
        }
    }

    public class TerrainData
    {
        public Vector3 size = new Vector3(1, 1, 1);
        float[,,] alphamap = new float[1, 1, 1];

        public int alphamapWidth
        {
            get { return alphamap.GetLength(1); }
        }

        public int alphamapHeight
        {
            get { return alphamap.GetLength(0); }
        }

        /// <summary>The map is indexed [y, x, layer], as in Unity.</summary>
        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            // Replaces the whole map and ignores x and y, where Unity writes the given block into
            // the existing map at that offset.
            alphamap = map;
        }

        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            if (x < 0 || y < 0 || x + width > alphamapWidth || y + height > alphamapHeight)
            {
                throw new ArgumentException("Trying to access out-of-bounds terrain alphamap information.");
            }
            int layers = alphamap.GetLength(2);
            float[,,] result = new float[height, width, layers];
            for (int j = 0; j < height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    for (int n = 0; n < layers; n++)
                    {
                        result[j, i, n] = alphamap[y + j, x + i, n];
                    }
                }
            }
            return result;
        }
    }
}
