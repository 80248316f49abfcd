// Stand-in for the iTween tweening library, which no registry serves.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Sends the target's "onupdate" the linear value each frame, and exactly "to" at the end.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().StartCoroutine(Tween(target, args));
	}

	static IEnumerator Tween(GameObject target, Hashtable args)
	{
		float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]), time = Convert.ToSingle(args["time"]);
		for (float start = Time.time; Time.time - start < time; )
		{
			target.SendMessage((string)args["onupdate"], from + (to - from) * (Time.time - start) / time);
			yield return null;
		}
		target.SendMessage((string)args["onupdate"], to);
	}
}
