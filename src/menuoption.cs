/*
 * Drives an options menu. Start writes each option's current label into the objects named text0,
 * text1 and so on. Touching an object named with a digit from 0 to 7 then advances that option to
 * its next label, wrapping back to the first. Touches are ignored for the first second, until wait
 * sets ready. Options and their active indexes live in GameManager.me.option, so changes made here
 * are seen by any code reading that list.
 */
using UnityEngine;
using System.Collections;

public class menuoption : MonoBehaviour {
    public int page;
    public int pagecount;
    private GameObject bt_droite;
    private GameObject bt_gauche;
    private GameManager GameManager;
    private GameObject bt_start;
    private GameObject image;

    /// <summary>
    /// Blocks touch handling until wait has run for one second after Start.
    /// </summary>
    public bool ready = false;
    public bool create = true;

    private void Start()
    {
        bt_start = GameObject.Find("Start");
        StartCoroutine(wait());
        // This needs a text object for every option index, and each label shows the name at the
        // option's active index, e.g. active 1 shows name[1].
        for (int a = 0; a <= GameManager.me.option.Count - 1; a++)
        {
            GameObject.Find("text" + a).GetComponent<EasyFontTextMesh>().Text = "" + GameManager.me.option[a].name[GameManager.me.option[a].active];
        }
        }
    /// <summary>
    /// Advances the option at index to its next name, wrapping after the last: with three names,
    /// active 2 goes to 0 and active 0 goes to 1. It then rewrites the matching text label.
    /// </summary>
    private void refresh(int index)
    {
        if (GameManager.me.option[index].name.Count - 1 == GameManager.me.option[index].active)
        {
            GameManager.me.option[index].active = 0;
        }
        else
        {
            GameManager.me.option[index].active++;
        }

        GameObject.Find("text" + index).GetComponent<EasyFontTextMesh>().Text = "" + GameManager.me.option[index].name[GameManager.me.option[index].active];
    }

    private void On_TouchStart(Gesture gesture)
    {
        Debug.Log(" pick ");
        // Only touches on a picked object count, and nothing happens before ready.
        if (gesture.pickObject != null && ready)
        {
            Debug.Log(" pick " + gesture.pickObject.name);
            // Names 0 to 7 are parsed straight into an option index, so an option and a text
            // object must exist for each picked number. droite, gauche, buy and Start are matched
            // but trigger nothing here.
            if (gesture.pickObject.name == "0")
            {
                refresh(int.Parse(gesture.pickObject.name));
            }
            else
            {
                if (gesture.pickObject.name == "1")
                {
                    refresh(int.Parse(gesture.pickObject.name));
                }
                else
                {
                    if (gesture.pickObject.name == "2")
                    {
                        refresh(int.Parse(gesture.pickObject.name));
                    }
                    else
                    {
                        if (gesture.pickObject.name == "3")
                        {
                            refresh(int.Parse(gesture.pickObject.name));
                        }
                        else
                        {
                            if (gesture.pickObject.name == "4")
                            {
                                refresh(int.Parse(gesture.pickObject.name));
                            }
                            else
                            {
                                if (gesture.pickObject.name == "5")
                                {
                                    refresh(int.Parse(gesture.pickObject.name));
                                }
                                else
                                {
                                    if (gesture.pickObject.name == "6")
                                    {
                                        refresh(int.Parse(gesture.pickObject.name));
                                    }
                                    else
                                    {
                                        if (gesture.pickObject.name == "7")
                                        {
                                            refresh(int.Parse(gesture.pickObject.name));
                                        }
                                        else
                                        {
                                            if (gesture.pickObject.name == "droite")
                                            {

                                            }
                                            else
                                            {
                                                if (gesture.pickObject.name == "gauche")
                                                {

                                                }
                                                else
                                                {
                                                    if (gesture.pickObject.name == "buy")
                                                    {

                                                    }
                                                    else
                                                    {
                                                        if (gesture.pickObject.name == "Start")
                                                        {

                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

    }
    void OnEnable()
    {
        EasyTouch.On_TouchStart += On_TouchStart;
    }

    /// <summary>
    /// Subscribed on enable and removed in both OnDisable and OnDestroy; the second removal has no
    /// effect.
    /// </summary>
    void OnDisable()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
    }

    void OnDestroy()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
    }

     /// <summary>
     /// Holds off touch input for one second after Start, then sets ready.
     /// </summary>
     IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        ready = true;
    }
}
