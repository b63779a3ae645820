/*
 * Drives one player character as a per-frame state machine. animationState holds the current state
 * method, and Update calls it every frame, or Fun once end is set. Each state plays an Animator
 * clip and hands over to the next state once that clip is most of the way through. Move walks the
 * CharacterController toward the shared target, and arriving switches to Idle, which leads back to
 * Move. The onetime flag gates one-off work, and for non-bots it also gates a random reaction when
 * the ball is close.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour {

    public delegate void AnimationHandle();

    public AnimationHandle animationState;
    public EasyFontTextMesh txt = null;
    public float speed = 0.5f;
    public action move = null, idle = null, cast = null, death = null, fun = null;

    [System.Serializable]

    public class action {

        public AnimationClip animation;

        public string animation_name;

        public float speedAnimation = 1;

    }

    public CharacterController car;
    public string state;
    public GameObject ball;
    public Animator aninme;
    public string last_state;
    public bool onetime;
    public AnimationManager partenaire;
    public Transform startpos;
    public Transform service_pos;
    public bool jesers;
    public int team;
    public float main_force = 0;
    public GameObject main_left;
    public GameObject main_right;
    public GameObject target;
    public GameObject target_base;
    public bool bot;
    public GameObject obj_prop;
    public bool end=false;

    /// <summary>
    /// Hand IK weight grows as the ball nears: at distance 1.5 the weight is 2-1.5=0.5, at 1 or
    /// closer it is full, and at 2 or more it is zero.
    /// </summary>
    void OnAnimatorIK (int layerIndex)
    {
        float dist = Vector3.Distance(ball.transform.position, transform.position);
        
        main_force = Mathf.Clamp(2 - dist, 0, 1);
        
        aninme.SetIKPosition(AvatarIKGoal.LeftHand, ball.transform.position);
        aninme.SetIKPosition(AvatarIKGoal.RightHand, ball.transform.position);

        

        aninme.SetIKPositionWeight(AvatarIKGoal.LeftHand, main_force);
        aninme.SetIKPositionWeight(AvatarIKGoal.RightHand, main_force);
        
    }
    
    void Start()
    {
        aninme = gameObject.GetComponent<Animator>();
		// easy.me must already be assigned, because target and ball are read from it here and used
		// every frame afterwards.
		target = easy.me.Target;
		ball = easy.me.ball;
        car = GetComponent<CharacterController>();
        animationState = Idle;
    }

    /// <summary>
    /// Only a player with jesers set, on the team easy.me says is serving, goes to the service spot
    /// and enters Service. Everyone else returns to startpos and enters Move.
    /// </summary>
    public void resestpos()
    {
        if (jesers && team == easy.me.service_team )
        {
            transform.position = service_pos.position;
            transform.rotation = service_pos.rotation;
            animationState = Service;
        }
        else
        {
            transform.position=startpos.position;
            transform.rotation = startpos.rotation;
            animationState = Move;
        }
    }

    // Update is called once per frame
    void Update()
    {

        txt.Text = state;
        if (animationState != null)
        {
            // Once end is true, Fun replaces whatever state is stored, so the win animation keeps
            // playing.
            if (!end)
            {
                animationState();
            }
            else
            {
                Fun();
            }
        }

        // This check runs after the state method, so it sees onetime as cleared only when Idle ran
        // this frame.
        if (!bot && !onetime)
        {
            float dist = Vector3.Distance(ball.transform.position, transform.position);
            if (dist < 2.5f)
            {
                // The integer Random.Range excludes its upper bound, so each of the four actions
                // comes up for values 0 to 3.
                int anim = Random.Range(0, 4);

                if (anim == 0)
                    animationState = atk;
                if (anim == 1)
                    animationState = pass;
                if (anim == 2)
                    animationState = Shoot;
                if (anim == 3)
                    animationState = def;

            }
        }

    }

    public void Service()
    {

        state = "Service";
        if (!onetime)
        {
            onetime = true;
            // onetime stays true after this, so the next_active coroutine starts once per serve
            // and not on every frame of the clip.
            easy.me.StartCoroutine("next_active", this);

        }
        aninme.Play("Base Layer.service");

        // The fractional part of normalizedTime is the progress through the current loop of the
        // clip, so the state hands over after 80% of it.
        if (aninme.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > 0.8f)
        {
            animationState = Move;
        }

    }

    public void Idle()
    {

        state = "Idle";
        // Clearing onetime here re-arms the one-time blocks of the following states and the ball
        // reaction in Update.
        onetime = false;
        aninme.Play("Base Layer.idle");

        if (aninme.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > 0.8f)
        {
            animationState = Move;
        }

    }

    /// <summary>
    /// Suffix of the win clip. It is picked once per win and held, so the same clip keeps playing.
    /// </summary>
    int nb = 1;

    public void Fun()
    {

        state = "win";
        end = true;
        if (!onetime)
        {
            onetime = true;
            // Range 1 to 4, which selects one of Base Layer.win1 to win4.
            nb = Random.Range(1, 5);
        }
        aninme.Play("Base Layer.win"+nb);

    }

    public void def()
    {

        state = "def";
        if (!onetime)
        {
            onetime = true;
        }
        aninme.Play("Base Layer.fire");
        if (aninme.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > 0.77f)
        {
            animationState = Move;
        }

    }

    public void pass()
    {

        state = "pass";
        if (!onetime)
        {
            onetime = true;
        }
        aninme.Play("Base Layer.Roar");
        if (aninme.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > 0.77f)
        {
            animationState = Move;
        }

    }

    public void Shoot()
    {

        state = "shoot";
        if (!onetime)
        {
            onetime = true;
        }
        aninme.Play("Base Layer.HandsUp");
        if (aninme.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > 0.8f)
        {
            // Unlike the other actions, Shoot returns to Idle rather than to Move.
            animationState = Idle;
        }

    }

    public void atk()
    {
        state = "atk";
        onetime = true;
        aninme.Play("Base Layer.jump");
        if (aninme.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 > 0.77f)
        {
            animationState = Move;
        }
    }

    public void Move()
    {
        if (!onetime)
        {
            onetime = true;
        }

        state = "Move";

        Vector3 dir = target.transform.position - transform.position;

        float ang = Vector3.Angle(dir, this.transform.forward);

        Vector3 target_pos = target.transform.position;
        Vector3 own_pos = transform.position;

        // Only this side is flattened to y=0 before the arrival distance is measured.
        own_pos.y = 0;
        float dist = Vector3.Distance(target_pos, own_pos);
        
        if(name=="john")
        txt.Text = ang.ToString();

        // Under 5 degrees off facing plays run, over 90 plays runback, and otherwise it strafes.
        // For example, at 30 degrees with the target at a larger x, the clip is left.
        if (ang < 5)
        {
            aninme.Play("Base Layer.run");
        }
        else if (ang > 90)
        {
            aninme.Play("Base Layer.runback");
        }
        else if (target.transform.position.x > transform.position.x)
            aninme.Play("Base Layer.left");
        else
            aninme.Play("Base Layer.right");

        // Zeroing y before normalizing keeps the motion horizontal, at speed units per second.
        dir.y = 0;

        dir = Vector3.Normalize(dir);

        // Within 0.2 of the target the character stops and drops to Idle.
        if (dist > 0.2f)
        {
            car.Move(dir * speed * Time.deltaTime);
        }
        else
        {
            animationState = Idle;
        }
    }

    bool jesuisdanslebonterrain()
    {
        bool b = false;
        // Team 1 counts as in its own half when z < -1, and any other team when z > 1. The band
        // from -1 to 1 counts as neither.
        if (team == 1)
        {
            if (transform.position.z < -1)
            {
                b = true;
            }
        }
        else
        {

            if (transform.position.z > 1)
            {
                b = true;
            }

        }

        return b;
    }

    public void CriticalAttack()
    {


    }

    public void TakeAttack()
    {


    }

    public void Cast()
    {


    }

    public void Death()
    {


    }
}
