using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
    static public GameManager me { get; private set; }
    public int Nplayer;
    public List<choice> option = new List<choice>();

    [System.Serializable]

    public class choice {

        // The values an option can take; active is the index of the chosen one.
        public List<string> name = new List<string>();

        public int active;

    }

    void Awake()
    {
        GameManager.me = this;
    }
}
