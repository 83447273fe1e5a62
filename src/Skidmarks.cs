using UnityEngine;

/// <summary>
/// Store of the skid marks laid by the wheels: a fixed-size ring, the oldest mark overwritten
/// first. Each mark keeps the index of the mark it continues, or -1 where a chain starts.
/// </summary>
public class Skidmarks : MonoBehaviour
{
	public int maxMarks = 1024;

	public struct MarkSection
	{
		public Vector3 pos;
		public Vector3 normal;
		public float intensity;
		public int lastIndex;
		public GameObject wheel;
	}

	public MarkSection[] marks;
	public int markCount;
	int markIndex;

	void Awake()
	{
		marks = new MarkSection[maxMarks];
	}

	/// <summary>
	/// Stores a mark at pos and returns its index, to be handed back as lastIndex for the next mark
	/// of the same chain.
	/// </summary>
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex, GameObject wheel)
	{
		MarkSection mark = new MarkSection();
		mark.pos = pos;
		mark.normal = normal;
		mark.intensity = intensity;
		mark.lastIndex = lastIndex;
		mark.wheel = wheel;
		marks[markIndex] = mark;
		int index = markIndex;
		markIndex = (markIndex + 1) % maxMarks;
		if (markCount < maxMarks)
		{
			markCount++;
		}
		return index;
	}
}
