// Stand-in for iTween, the tweening library: MoveBy, RotateFrom and ScaleFrom run frame by frame
// on scaled game time over "time" seconds (1 unless given), always linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 by, from, to;
    int kind;
    float time = 1f, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, args, 0).by = Read(args, Vector3.zero);
    }

    public static void RotateFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, 1);
        tween.to = target.transform.localEulerAngles;
        tween.from = Read(args, tween.to);
        target.transform.localEulerAngles = tween.from;
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, 2);
        tween.to = target.transform.localScale;
        tween.from = Read(args, tween.to);
        target.transform.localScale = tween.from;
    }

    static iTween Launch(GameObject target, Hashtable args, int kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
        return tween;
    }

    /// <summary>
    /// Only the x, y and z keys are read; iTween also takes a whole vector under amount, rotation
    /// or scale, and keys such as delay, which this stub ignores.
    /// </summary>
    static Vector3 Read(Hashtable args, Vector3 otherwise)
    {
        return new Vector3(args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : otherwise.x,
            args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : otherwise.y,
            args.ContainsKey("z") ? Convert.ToSingle(args["z"]) : otherwise.z);
    }

    void Update()
    {
        float step = Mathf.Min(Time.deltaTime, time - elapsed);
        elapsed += step;
        if (kind == 0) transform.Translate(by * (step / time));
        else if (kind == 1) transform.localEulerAngles = Vector3.Lerp(from, to, elapsed / time);
        else transform.localScale = Vector3.Lerp(from, to, elapsed / time);
        if (elapsed >= time) Destroy(this);
    }
}
