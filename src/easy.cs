/*
 * Runs one match of a two-team ball game: it tracks scores, reacts to where the ball lands, picks
 * where the ball is headed and which player moves to meet it, and maps swipe gestures to player
 * actions. Start sets up the first serve from help1 aimed at obj_terrain2, then sets ready, which
 * gates input. Each hit goes through change, which picks a new Target and calls IA to send the
 * nearest opposing player toward it. Each landing goes through ball_collider, which scores, resets
 * the serve and repeats the same Target and IA steps. When a score reaches 10, order and finish
 * end the match and load the Menu scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class easy : MonoBehaviour {
    /// <summary>
    /// Gates swipe handling; it stays false until Start has finished showing Ready, and readybis
    /// sets it again.
    /// </summary>
    public bool ready;
    public AudioClip[] sonclip;
    public AudioSource son;
    public EasyFontTextMesh txtinfo;
    public EasyFontTextMesh txtscore;
    public GameObject Target;
    /// <summary>
    /// Static handle set in Awake so other scripts can reach this match without a reference; if
    /// several instances wake, the last one wins.
    /// </summary>
    static public easy me { get; private set; }
    void Awake()
    {
        easy.me = this;
    }
    /// <summary>
    /// Points for team 1 and team 2, written as score1-score2 into txtscore after every collision
    /// handled by ball_collider.
    /// </summary>
    public int score1;
    public int score2;
    public GameObject ball;
    /// <summary>
    /// order resets and switches every entry in objplayer, while objteam1 and objteam2 are searched
    /// separately by proche in IA and On_Swipe.
    /// </summary>
    public AnimationManager[] objplayer;
    public AnimationManager[] objteam1;
    public AnimationManager[] objteam2;
    /// <summary>
    /// Set when a score reaches 10; it suppresses the serve reset and triggers order and finish.
    /// </summary>
    public bool end;
    public GameObject obj_terrain1;
    public GameObject obj_terrain2;
    /// <summary>
    /// Set by change and by a serve reset to 1.5, 2, 2.5 or 3 depending on the shot.
    /// </summary>
    public float reachTime;
    /// <summary>
    /// Serve spots for team 1 and team 2; during a reset the server's spot is activated only while
    /// its position is read, and both end inactive.
    /// </summary>
    public GameObject help1;
    public GameObject help2;
    public GameObject target_team1;
    public GameObject target_team2;
    public AudioSource son_sifflet;
    public AudioSource[] son_ball;


    /// <summary>
    /// Guard inside finish so the end sequence, the ad and the scene load happen once even if more
    /// collisions arrive.
    /// </summary>
    public bool fini;
    /// <summary>
    /// True when GameManager reports two players; On_Swipe then splits the screen between the
    /// teams.
    /// </summary>
    public bool twoplayer;
    IEnumerator Start()
    {
        // Preloads the interstitial that finish shows at the end of the match.
        AndroidAdMobController.instance.LoadInterstitialAd();
        // With two human players every entry in objplayer gets bot set to true, and twoplayer
        // switches swipes to split-screen mode.
        if(GameManager.me.Nplayer==2)
        {
            foreach (AnimationManager a in objplayer)
            {
                a.bot = true;
            }
            twoplayer = true;
        }
        ball.SetActive(true);
       
        ball.transform.position = help1.transform.position;
        // A 0.5 s pause comes before aiming and a 1 s Ready message follows, so input stays
        // blocked for about 1.5 s.
        yield return new WaitForSeconds(0.5f);

        // The first serve always belongs to team 1, so its Target goes on obj_terrain2, matching
        // service_team's starting value of 1.
        Target.transform.position = randompos(obj_terrain2);
             
        txtinfo.Text = "Ready";
        yield return new WaitForSeconds(1.0f);
        txtinfo.Text = string.Empty;
        ready = true;
        end = false;

        
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Team, 1 or 2, that serves next; the team that just won the point always serves, as each
    /// scoring branch below shows.
    /// </summary>
    public int service_team = 1;
     /// <summary>
     /// Team of the player who last hit the ball, set by change; it decides who loses the point on
     /// a souslefillet fault.
     /// </summary>
     public int last_team_hit = 1;
    /// <summary>
    /// Handles a ball collision by the name of the object hit, and runs only when started as a
    /// coroutine. Names other than terrain1, terrain2, out1, out2 and souslefillet award nothing
    /// and leave resest false, but the score text is still rewritten.
    /// </summary>
    public IEnumerator ball_collider(Collision other)
    {
        Debug.Log("Ball_collider" + other.transform.gameObject.name);


        bool resest = false;
        // A landing on terrain1 gives the point and the next serve to team 2, e.g. 3-4 becomes 3-5
        // with team 2 serving; terrain2 mirrors this for team 1.
        if (other.transform.gameObject.name == "terrain1")
        {
            if (service_team==2)
            {

            }
            score2++;
            service_team = 2;
            son_sifflet.Play();

            resest = true;
        }
        else
        {
            if (other.transform.gameObject.name == "terrain2")
            {
                if (service_team == 1)
                {

                }
              score1++;
                   service_team = 1;
 
                    son_sifflet.Play();
                    resest = true;
 
            }
            else
            {
                // out1 and out2 score exactly like terrain1 and terrain2, and they also flash the
                // out message for 0.5 s.
                if (other.transform.gameObject.name == "out1")
                {
                    son_sifflet.Play();
                    score2++;
                    service_team = 2;
                    StartCoroutine(texto("out"));

                    resest = true;
                }
                else
                {
                    if (other.transform.gameObject.name == "out2")
                    {
                        score1++;
                        service_team = 1;
                        StartCoroutine(texto("out"));
                        son_sifflet.Play();
                        resest = true;

                    }
                    else
                    {
                        // If last_team_hit is neither 1 nor 2, no point is given, yet the Fault
                        // message, the whistle and the serve reset still happen.
                        if (other.transform.gameObject.name == "souslefillet")
                        {
                            if (last_team_hit == 1)
                            {
                                score2++;
                                service_team = 2;

                            }
                            else if (last_team_hit == 2)
                            {
                                score1++;
                                service_team = 1;
                            }
                            StartCoroutine(texto("Fault"));
                            resest = true;
                            son_sifflet.Play();
                        }
                    }
                }


            }
        }

        txtscore.Text = score1.ToString() + "-" + score2.ToString();
        // This is an exact comparison: the match ends on the collision that brings either side to
        // 10, and that point skips the serve reset so the ball is not put back in play.
        if (score1 == 10 || score2 == 10)
        {
            resest = false;
            end = true;

        }
        if (resest)
        {
            // The server's help object gives the ball position and the Target is picked on the
            // opposite court, e.g. service_team 2 serves from help2 toward obj_terrain1.
            Vector3 spos = Vector3.zero;
            GameObject obj_terrain = null;
            if (service_team == 1)
            {
                
                help1.SetActive(true);
                spos = help1.transform.position;
                 obj_terrain = obj_terrain2;

            }
            else
            {
                help2.SetActive(true);
                spos = help2.transform.position;
                 obj_terrain = obj_terrain1; 
            }
           
            // Clearing velocity before moving the ball keeps it from carrying its old motion into
            // the serve.
            ball.rigidbody.velocity = Vector3.zero;
            ball.transform.position = spos;
            ball.rigidbody.useGravity = true;
            foreach (AnimationManager a in objplayer)
            {
                a.resestpos();
            }
            help1.SetActive(false);
            help2.SetActive(false);
            // The new Target must be set before IA runs, because IA picks the receiving side from
            // Target's z.
            Target.transform.position = randompos(obj_terrain);
            IA();
            
            reachTime = 2.5f;
          
            // A 0.1 s pause follows the reset before the end check below.
            yield return new WaitForSeconds(0.1f);
        }


        if (end)
        {

            // finish is started by its name string, so that string must match the method name;
            // fini stops repeated starts from replaying it.
            order();
            StartCoroutine("finish");
        }


    }
    /// <summary>
    /// Shows a message for 0.5 s and then clears it; when calls overlap, the first to expire blanks
    /// the label, including any newer text.
    /// </summary>
    IEnumerator texto(string text)
    {
        txtinfo.Text = text; 
        yield return new WaitForSeconds(0.5f);
        txtinfo.Text = string.Empty;

    }
    /// <summary>
    /// Switches every player in objplayer to its Fun state, clearing onetime first, once the match
    /// has ended.
    /// </summary>
    public void order()
    {
        foreach (AnimationManager a in objplayer)
        {
            a.onetime = false;
            a.animationState = a.Fun;

        }
    }
    /// <summary>
    /// Takes the GameObject of the player who just hit the ball and needs an AnimationManager on
    /// it. Plays a random hit sound, records the hitter's team, sets reachTime by shot type and
    /// aims the next Target.
    /// </summary>
    public void change(GameObject root)
    {
        AnimationManager hitter = root.GetComponent<AnimationManager>();
        son_ball[Random.Range(0, son_ball.Length)].Play();
        Debug.Log(root.name + "change" + hitter.state);
        last_team_hit = hitter.team;
        // reachTime by hitter.state: pass and atk give 1.5, Service gives 3, and any other state
        // gives 2.
        if (hitter.state == "pass")
        {
            reachTime  =1.5f;
           
        }
            else
            if(hitter.state == "Service")
        {
             reachTime  =3;
           

        }
        else
        
        if(hitter.state == "atk")
        {
             reachTime  =1.5f;
            

        }
        else
        {
             reachTime  =2;
           

        }

              
          // A pass keeps the ball near the hitter's partner; any other shot goes to a random point
          // on the other court. A team other than 1 or 2 leaves Target unchanged and skips IA.
          if (hitter.team == 1)
        {
            // equipe en visé
   
            if (hitter.state == "pass")
            {
                Target.transform.position = randompos_around_player(hitter.partenaire.gameObject);
                IA();
            }
            else
            {
                Target.transform.position = randompos(obj_terrain2);
                  IA();
               
            }
           
        }
        else
        {
            if (hitter.team == 2)
            {
                // equipe en visé

                if (hitter.state == "pass")
                {
                    Target.transform.position = randompos_around_player(hitter.partenaire.gameObject);
                    IA();
                }
                else
                {
                    Target.transform.position = randompos(obj_terrain1);
                      IA();
                   
                }
             
            }
        }
    }

    /// <summary>
    /// Assigns who chases the Target by its z. Above 1, team 1 heads back to start positions and
    /// the nearest team 2 player runs to Target while its partner goes home; below -1 the roles
    /// swap. Between -1 and 1 nobody is reassigned, e.g. a Target at z 0.5 leaves every player's
    /// target as it was.
    /// </summary>
    public void IA()
    {

        if (Target.transform.position.z > 1)
        {
             foreach(AnimationManager a in objteam1)
            {
                a.target = a.startpos.gameObject;
            }
               // This needs objteam2 to hold a player within 1000 units of Target; otherwise
               // proche returns null.
               AnimationManager nearest = proche(objteam2, Target.transform.position);
                nearest.target = Target;
                nearest.partenaire.target = nearest.partenaire.startpos.gameObject;
                nearest.animationState = nearest.Move;
          
        }
        else
        {
            if (Target.transform.position.z < -1)
            {
                AnimationManager nearest = proche(objteam1, Target.transform.position);
                nearest.target = Target;
                nearest.partenaire.target = nearest.partenaire.startpos.gameObject;
                nearest.animationState = nearest.Move;
               
                foreach (AnimationManager a in objteam2)
                {
                    a.target = a.startpos.gameObject;
                }
            }
    
       
        }

    }
    /// <summary>
    /// Tweens this object's position 1.3 units down from where it is, over 0.25 s with a bouncing
    /// ease.
    /// </summary>
    private void fall()
    {
        HOTween.To(this.transform, 0.25f, new TweenParms().Prop("position", new Vector3(0, -1.3f, 0), true).Ease(EaseType.EaseInOutBounce).Loops(1, LoopType.Yoyo));
    }


    /// <summary>
    /// The end sequence hides the ball, waits 1 s, shows Team Win, waits 1 s, shows the
    /// interstitial, waits 1.5 s and then loads Menu.
    /// </summary>
    IEnumerator finish()
    {
        if (fini == false)
        {
            fini = true;
            ball.SetActive(false);
            yield return new WaitForSeconds(1);
            txtinfo.Text = "Team Win";
            yield return new WaitForSeconds(1);
            AndroidAdMobController.instance.ShowInterstitialAd();
            yield return new WaitForSeconds(1.5f);
      

            Application.LoadLevel("Menu");
        }

            
        

    }
    void On_Cancel(Gesture gesture)
    {
    }
    void On_TouchStart(Gesture gesture)
    {
        if (twoplayer == false)
        {
           

        }
                       
    }
    void On_TouchDown(Gesture gesture)
    {
        if (ready)
        {
          
                    if (twoplayer == false)
                    {
                        
                      


                    }

                    if (Screen.width / 2 > gesture.position.x)
                    {
                       


                    }
                    else
                    {
                        if (Screen.width / 2 < gesture.position.x)
                        {



                        }

                    

                    

                    }
               
        }
    }

/// <summary>
/// Plays one random clip from sonclip through son, but only when son is idle, so calls made while
/// it plays are dropped.
/// </summary>
void playsound()
    {

        if (son.isPlaying == false)
        {

            son.clip = sonclip[Random.Range(0, sonclip.Length)];
            son.Play();
        }
        
    }

    /// <summary>
    /// Sets ready so that swipe handling resumes.
    /// </summary>
    void readybis()
    {
        ready = true;
    }

    void On_TouchUp(Gesture gesture)
    {
  
    }

    void On_SimpleTap(Gesture gesture)
    {
    }
    void On_DoubleTap(Gesture gesture)
    {
    }

    void On_LongTapStart(Gesture gesture)
    {
      
    }
    void On_LongTap(Gesture gesture)
    {
    }
    void On_LongTapEnd(Gesture gesture)
    {
    }
    void On_DragStart(Gesture gesture)
    {
    }
    void On_Drag(Gesture gesture)
    {
    }
    void On_DragEnd(Gesture gesture)
    {
            
     
    }

    void On_SwipeStart(Gesture gesture)
    {
    }
    /// <summary>
    /// Each swipe direction maps to an action on the player nearest the ball: Left to Shoot, Right
    /// to atk, Up to pass and Down to def. Directions are compared by the name string of the swipe
    /// value.
    /// </summary>
    void On_Swipe(Gesture gesture)
    {
        if (ready)
        {


            // In single-player mode only team 1 is controlled, and swipes count anywhere on the
            // screen.
            if (twoplayer == false)
            {
                if (gesture.swipe.ToString() == "Left")
                {
                    AnimationManager person = proche(objteam1, ball.transform.position);

                    person.animationState = person.Shoot;
                    next_active(person);

                }

                if (gesture.swipe.ToString() == "Right")
                {

                    AnimationManager person = proche(objteam1, ball.transform.position);
                    person.animationState = person.atk;
                    next_active(person);
                }
                if (gesture.swipe.ToString() == "Up")
                {
                    AnimationManager person = proche(objteam1, ball.transform.position);
                    person.animationState = person.pass;
                    next_active(person);

                }
                if (gesture.swipe.ToString() == "Down")
                {
                    AnimationManager person = proche(objteam1, ball.transform.position);
                    person.animationState = person.def;
                    next_active(person);

                }

            }
            else
            {
                // In two-player mode the left half of the screen drives team 1 and the right half
                // drives team 2; a gesture exactly at the center x, with width halved by integer
                // division, matches neither.
                if (Screen.width / 2 > gesture.position.x)
                {
               
                    if (gesture.swipe.ToString() == "Left")
                    {
                        AnimationManager person = proche(objteam1, ball.transform.position);
                        person.animationState = person.Shoot;
                        next_active(person);
                    }

                    if (gesture.swipe.ToString() == "Right")
                    {
                        AnimationManager person = proche(objteam1, ball.transform.position);
                        person.animationState = person.atk;
                        next_active(person);
                    }
                    if (gesture.swipe.ToString() == "Up")
                    {
                        AnimationManager person = proche(objteam1, ball.transform.position);
                        person.animationState = person.pass;
                        next_active(person);
                    }
                    if (gesture.swipe.ToString() == "Down")
                    {
                        AnimationManager person = proche(objteam1, ball.transform.position);
                        person.animationState = person.def;
                        next_active(person);
                    }


                }
                else
                {
                    if (Screen.width / 2 < gesture.position.x)
                    {
                      

                        if (gesture.swipe.ToString() == "Left")
                        {
                            AnimationManager person = proche(objteam2, ball.transform.position);
                            person.animationState = person.Shoot;
                            next_active(person);

                        }

                        if (gesture.swipe.ToString() == "Right")
                        {

                            AnimationManager person = proche(objteam2, ball.transform.position);
                            person.animationState = person.atk;
                            next_active(person);
                        }
                        if (gesture.swipe.ToString() == "Up")
                        {
                            AnimationManager person = proche(objteam2, ball.transform.position);
                            person.animationState = person.pass;
                            next_active(person);

                        }
                        if (gesture.swipe.ToString() == "Down")
                        {
                            AnimationManager person = proche(objteam2, ball.transform.position);
                            person.animationState = person.def;
                            next_active(person);

                        }

                    }

                   

                }
               

            }
        }
   
    }
    /// <summary>
    /// Waits 0.57 s and does nothing else; like any iterator method, its body runs only when
    /// started with StartCoroutine.
    /// </summary>
    public IEnumerator next_active(AnimationManager obj)
    {
        yield return new WaitForSeconds(0.57f);
        
       
    }
    void On_SwipeEnd(Gesture gesture)
    {
           
     
    }

    void On_TouchStart2Fingers(Gesture gesture)
    {
    }
    void On_TouchDown2Fingers(Gesture gesture)
    {
    }

    void On_TouchUp2Fingers(Gesture gesture)
    {
    }

    void On_SimpleTap2Fingers(Gesture gesture)
    {
    }
    void On_DoubleTap2Fingers(Gesture gesture)
    {
    }

    void On_LongTapStart2Fingers(Gesture gesture)
    {
    }
    void On_LongTap2Fingers(Gesture gesture)
    {
    }
    void On_LongTapEnd2Fingers(Gesture gesture)
    {
    }
    void On_Twist(Gesture gesture)
    {
    }
    void On_TwistEnd(Gesture gesture)
    {
    }
    void On_PinchIn(Gesture gesture)
    {
    }
    void On_PinchOut(Gesture gesture)
    {
    }
    void On_PinchEnd(Gesture gesture)
    {
    }

    void On_DragStart2Fingers(Gesture gesture)
    {
    }
    void On_Drag2Fingers(Gesture gesture)
    {
    }
    void On_DragEnd2Fingers(Gesture gesture)
    {
    }

    void On_SwipeStart2Fingers(Gesture gesture)
    {
    }
    void On_Swipe2Fingers(Gesture gesture)
    {
    }
    void On_SwipeEnd2Fingers(Gesture gesture)
    {
    }

    /// <summary>
    /// Returns the manager closest to pos by straight-line distance. Ties keep the earlier entry,
    /// and anything 1000 or more away is skipped, so an empty array or only distant players give
    /// null. E.g. distances 4, 2 and 2 pick the second entry.
    /// </summary>
    public AnimationManager proche( AnimationManager[] arrayPlayers, Vector3 pos)
    {
        AnimationManager result = null;
        float minDistance = 1000;

            foreach (AnimationManager manager in arrayPlayers)
            {
                float distance = Vector3.Distance(manager.transform.position, pos);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    result = manager;
                }
            }

        return result;
    }
 


    /// <summary>
    /// Picks a uniform random point inside the world-space bounds of area's BoxCollider on x and z,
    /// with y forced to 0, so area must carry a BoxCollider. E.g. bounds x -4..4 and z 1..9 can
    /// yield (2.3, 0, 6.1).
    /// </summary>
    public Vector3 randompos(GameObject area)
    {
        float minX = area.GetComponent<BoxCollider>().bounds.min.x;
        float maxX = area.GetComponent<BoxCollider>().bounds.max.x;
        float minz = area.GetComponent<BoxCollider>().bounds.min.z;
        float maxz = area.GetComponent<BoxCollider>().bounds.max.z;


        float RandomX = Random.Range(minX, maxX);
        float Randomz = Random.Range(minz, maxz);
        return new Vector3(RandomX, 0,Randomz);
    }
    /// <summary>
    /// Picks a random point inside a sphere of radius 2.5 around area, then flattens y to 0, so the
    /// horizontal offset is at most 2.5 units.
    /// </summary>
    public Vector3 randompos_around_player(GameObject area)
    {

        
        Vector3 posi =  area.transform.position +Random.insideUnitSphere * 2.5f;
        posi = new Vector3(posi.x, 0,posi.z);
        return posi;
    }
    /// <summary>
    /// Every handler subscribed here is removed in UnsubscribeEvent; the two lists must stay in
    /// step, or a re-enabled object would receive some events twice.
    /// </summary>
    void OnEnable()
    {
        // Subscribe at events
        EasyTouch.On_Cancel += On_Cancel;
        EasyTouch.On_TouchStart += On_TouchStart;
        EasyTouch.On_TouchDown += On_TouchDown;
        EasyTouch.On_TouchUp += On_TouchUp;
        EasyTouch.On_SimpleTap += On_SimpleTap;
        EasyTouch.On_DoubleTap += On_DoubleTap;
        EasyTouch.On_LongTapStart += On_LongTapStart;
        EasyTouch.On_LongTap += On_LongTap;
        EasyTouch.On_LongTapEnd += On_LongTapEnd;
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
        EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
        EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;
        EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
        EasyTouch.On_SimpleTap2Fingers += On_SimpleTap2Fingers;
        EasyTouch.On_DoubleTap2Fingers += On_DoubleTap2Fingers;
        EasyTouch.On_LongTapStart2Fingers += On_LongTapStart2Fingers;
        EasyTouch.On_LongTap2Fingers += On_LongTap2Fingers;
        EasyTouch.On_LongTapEnd2Fingers += On_LongTapEnd2Fingers;
        EasyTouch.On_Twist += On_Twist;
        EasyTouch.On_TwistEnd += On_TwistEnd;
        EasyTouch.On_PinchIn += On_PinchIn;
        EasyTouch.On_PinchOut += On_PinchOut;
        EasyTouch.On_PinchEnd += On_PinchEnd;
        EasyTouch.On_DragStart2Fingers += On_DragStart2Fingers;
        EasyTouch.On_Drag2Fingers += On_Drag2Fingers;
        EasyTouch.On_DragEnd2Fingers += On_DragEnd2Fingers;
        EasyTouch.On_SwipeStart2Fingers += On_SwipeStart2Fingers;
        EasyTouch.On_Swipe2Fingers += On_Swipe2Fingers;
        EasyTouch.On_SwipeEnd2Fingers += On_SwipeEnd2Fingers;
    }

    void OnDisable()
    {     
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();      
    }

    /// <summary>
    /// Called from both OnDisable and OnDestroy; removing a handler that is no longer subscribed
    /// has no effect on a C# event.
    /// </summary>
    void UnsubscribeEvent()
    {       
        EasyTouch.On_Cancel -= On_Cancel;
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchDown -= On_TouchDown;
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
        EasyTouch.On_DoubleTap -= On_DoubleTap;
        EasyTouch.On_LongTapStart -= On_LongTapStart;
        EasyTouch.On_LongTap -= On_LongTap;
        EasyTouch.On_LongTapEnd -= On_LongTapEnd;
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragEnd -= On_DragEnd;
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        EasyTouch.On_TouchStart2Fingers -= On_TouchStart2Fingers;
        EasyTouch.On_TouchDown2Fingers -= On_TouchDown2Fingers;
        EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
        EasyTouch.On_SimpleTap2Fingers -= On_SimpleTap2Fingers;
        EasyTouch.On_DoubleTap2Fingers -= On_DoubleTap2Fingers;
        EasyTouch.On_LongTapStart2Fingers -= On_LongTapStart2Fingers;
        EasyTouch.On_LongTap2Fingers -= On_LongTap2Fingers;
        EasyTouch.On_LongTapEnd2Fingers -= On_LongTapEnd2Fingers;
        EasyTouch.On_Twist -= On_Twist;
        EasyTouch.On_TwistEnd -= On_TwistEnd;
        EasyTouch.On_PinchIn -= On_PinchIn;
        EasyTouch.On_PinchOut -= On_PinchOut;
        EasyTouch.On_PinchEnd -= On_PinchEnd;
        EasyTouch.On_DragStart2Fingers -= On_DragStart2Fingers;
        EasyTouch.On_Drag2Fingers -= On_Drag2Fingers;
        EasyTouch.On_DragEnd2Fingers -= On_DragEnd2Fingers;
        EasyTouch.On_SwipeStart2Fingers -= On_SwipeStart2Fingers;
        EasyTouch.On_Swipe2Fingers -= On_Swipe2Fingers;
        EasyTouch.On_SwipeEnd2Fingers -= On_SwipeEnd2Fingers;
    }

}
