// Stand-in for the iTween library: MoveTo moves the target's y (local when islocal) to the value
// over "time" scaled seconds with the linear or easeInSine ease, then sends onComplete to
// onCompleteTarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInSine,
	}

	Hashtable args;
	float from, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = tween.Local ? target.transform.localPosition.y : target.transform.position.y;
	}

	bool Local
	{
		get { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float time = Convert.ToSingle(args["time"]);
		bool done = elapsed >= time - 1e-5f;
		float k = done ? 1f : elapsed / time;
		if (!done && args["easetype"] is EaseType && (EaseType)args["easetype"] == EaseType.easeInSine)
			k = 1f - Mathf.Cos(k * Mathf.PI / 2f);
		float y = from + (Convert.ToSingle(args["y"]) - from) * k;
		if (Local)
			transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
		else
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
		if (!done)
			return;
		Destroy(this);
		if (args["onComplete"] is string && args["onCompleteTarget"] is GameObject)
			((GameObject)args["onCompleteTarget"]).SendMessage((string)args["onComplete"]);
	}
}
