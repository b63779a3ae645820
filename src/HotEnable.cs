/*
 * Makes the object pulse by tweening its scale with HOTween once the scene starts.
 */
using UnityEngine;
using Holoville.HOTween;

public class HotEnable : MonoBehaviour {

	// Use this for initialization
	void Start () {


        TweenParms t = new TweenParms();
        float sc = this.gameObject.transform.localScale.x;
        // The true flag makes the value relative, so x grows by a quarter of itself, e.g. scale 2
        // tweens to 2.5.
        t.Prop("localScale", new Vector3(sc * 0.25f, sc * 0.25f,sc* 0.25f ), true);
        t.Ease(EaseType.EaseInOutBounce);
        // Yoyo loops alternate forward and back, and 1000 loops of 0.5 s last about 500 seconds.
        t.Loops(1000, LoopType.Yoyo);
        HOTween.To(this.gameObject.transform, 0.5f, t);
	}
	
}
