// Stand-in for the spline package (Spline, SplineUtilities): a path through the spline's child
// transforms in order, walked by length for t from 0 to 1; each node may carry a custom value.
using UnityEngine;

public class Spline : MonoBehaviour
{
	Vector3 Node(int i)
	{
		return transform.GetChild(i).position;
	}

	float Custom(int i)
	{
		SplineNode node = transform.GetChild(i).GetComponent<SplineNode>();
		return node == null ? 0f : node.customValue;
	}

	/// <summary>The segment that t falls in, and how far along it (0..1).</summary>
	void Locate(float t, out int segment, out float along)
	{
		int count = transform.childCount;
		float total = 0f;
		for (int i = 0; i + 1 < count; i++)
		{
			total += Vector3.Distance(Node(i), Node(i + 1));
		}
		float distance = Mathf.Clamp01(t) * total;
		segment = 0;
		along = 0f;
		for (int i = 0; i + 1 < count; i++)
		{
			float length = Vector3.Distance(Node(i), Node(i + 1));
			segment = i;
			if (distance <= length || i + 2 == count)
			{
				along = length > 0 ? Mathf.Clamp01(distance / length) : 0f;
				return;
			}
			distance -= length;
		}
	}

	public Vector3 GetPositionOnSpline(float param)
	{
		if (transform.childCount < 2)
		{
			return transform.childCount == 1 ? Node(0) : transform.position;
		}
		Locate(param, out int i, out float along);
		return Vector3.Lerp(Node(i), Node(i + 1), along);
	}

	public Quaternion GetOrientationOnSpline(float param)
	{
		if (transform.childCount < 2)
		{
			return Quaternion.identity;
		}
		Locate(param, out int i, out float along);
		return Quaternion.LookRotation(Node(i + 1) - Node(i));
	}

	public float GetCustomValueOnSpline(float param)
	{
		if (transform.childCount < 2)
		{
			return transform.childCount == 1 ? Custom(0) : 0f;
		}
		Locate(param, out int i, out float along);
		return Mathf.Lerp(Custom(i), Custom(i + 1), along);
	}
}

/// <summary>A node of a Spline, holding its custom value.</summary>
public class SplineNode : MonoBehaviour
{
	public float customValue;
}

namespace SplineUtilities
{
	public static class SplineUtils
	{
		/// <summary>Clamp, the one wrap mode that the scripts use.</summary>
		public static float WrapValue(float v, float start, float end, WrapMode wMode)
		{
			return Mathf.Clamp(v, start, end);
		}
	}
}
