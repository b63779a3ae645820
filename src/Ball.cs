/*
 * Reacts to the ball entering a collider: a player sends it towards easy's Target, anything else
 * is passed to easy's ball_collider coroutine.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

    void OnCollisionEnter(Collision other)
    {
        AnimationManager player = other.gameObject.GetComponent<AnimationManager>();
        if (player != null)
        {
            easy.me.change(player.gameObject);
            // Thrown so that gravity brings it onto the Target after reachTime seconds.
            float time = easy.me.reachTime;
            // With reachTime 1.5 and a Target 3 m lower, the vertical speed is -3 / 1.5 + 9.81 ×
            // 0.75 ≈ 5.36 m/s.
            GetComponent<Rigidbody>().velocity = (easy.me.Target.transform.position - transform.position) / time - Physics.gravity * (time / 2);
        }
        else
        {
            easy.me.StartCoroutine(easy.me.ball_collider(other));
        }
    }
}
