/*
 * Drives the player object: a button click first plays an intro animation, then each later click
 * cycles the object's material and tag through paired lists. After OpenNow drops it under gravity,
 * FirstMat applies the first pair 3.5 seconds later and starts a once-per-second time score.
 * Entering a trigger with the same tag records the entry point so the distance travelled inside
 * can be graded. Entering one with a different tag ends the game and shows the scores.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoveSc : MonoBehaviour
{
    [SerializeField]
    private List<Material> mat;
    [SerializeField]
    private List<string> tagest;
    private const float MISS_DISTANCE = 80f;

    private Material startMat;
    private Vector3 startingPoint;
    private Vector3 startPosition;

    private Rigidbody _rig;

    public Camera camerac;
    public Button start;
    public Button replay;
    public Text text;
    public Text spake;
    public Text score_1;
    public Text score_2;
    public Text score_Add;
    public AnimationClip textAnim;
    public GameObject posui;

    private int index = 0;
    private int timeScore;
    private int levelScore;
    private bool extraScore;
    private bool isTimeRun;


    // Use this for initialization
    void Start()
    {
        startMat = GetComponent<Renderer>().material;

        startPosition = transform.position;
        _rig = GetComponent<Rigidbody>();
        _rig.drag = 0.6f;

        start.onClick.AddListener(StartClick);





    }
    private void StartClick() {
        GetComponent<Animator>().enabled = true;
        text.text = string.Empty;
    }
    private void RunClick() {
        // Wraps around: with three materials the index goes 0, 1, 2, 0. tagest needs at least as
        // many entries as mat.
        if (index < mat.Count - 1) {
            index++;
        }
        else {
            index = 0;
        }

        gameObject.tag = tagest[index];
        GetComponent<MeshRenderer>().material = mat[index];

    }
    private void OpenNow() {
        index = 0;
        // StartClick is removed here and RunClick is added in FirstMat, so the same button
        // switches from starting the game to recoloring the object.
        start.onClick.RemoveListener(StartClick);
        GetComponent<Animator>().enabled = false;
        GetComponent<Rigidbody>().useGravity = true;
        Invoke("FirstMat", 3.5f);
    }
    private void Replay() {

        SceneManager.LoadScene("Main");
   }

    private void FirstMat() {
        camerac.enabled = true;
        GetComponent<MeshRenderer>().material = mat[index];
        gameObject.tag = tagest[index];
        start.onClick.AddListener(RunClick);
        _rig.drag = 0.5f;
        ScoreAdd();

    }
    private void OnTriggerEnter(Collider other)
    {
        // A matching tag opens a pass whose length ScorePass grades; any other tag ends the game.
        if (other.tag == gameObject.tag)
        {
            extraScore = true;

            startingPoint = transform.position;

        }else
        {
            GameOver();
             
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (extraScore == true)
        {
            // Overlapping a differently tagged collider while a pass is open closes the pass early
            // and scores it once.
            if (other.tag != gameObject.tag)
            {
                ScorePass();
                extraScore = false;
            }
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (extraScore == true)
        {
            ScorePass();
        }
        extraScore = false;
    }

    private void GameOver()
    {
        // A hidden renderer marks a finished game, so later collisions don't repeat the game-over
        // screen.
        if (!GetComponent<Renderer>().enabled) return;
        GetComponent<Renderer>().enabled = false;
        Instantiate(posui , transform.position , Quaternion.identity);
        _rig.drag = 6;
        score_1.text = "坚持时间：" + timeScore;
        score_2.text = "有效穿越：" + levelScore;
        // Each valid pass counts double: 30 seconds and 5 passes give 30 + 10 = 40.
        int score_sum = timeScore + levelScore*2;
        score_Add.text = "总分：" + score_sum;

        replay.onClick.AddListener(Replay);
        replay.GetComponent<RectTransform>().anchoredPosition = new Vector2(0 , 0);
    }

    private void ScorePass() {
        // Grades by the distance d from the entry point. d ≤ 80 is a miss, over 145 is nice, over
        // 110 is Great and over 80 is Good. Only the last three add to levelScore; for d = 120 the
        // checks give Great.
        if (Vector3.Distance(transform.position, startingPoint) <= MISS_DISTANCE) {

            spake.text = "Miss!";
            spake.GetComponent<Animator>().Play("ScoreAnimation", 0 , 0);
            
        }else
        if (Vector3.Distance(transform.position, startingPoint) > 145f )
                {
            levelScore++;
            spake.text = "nice!";
            spake.GetComponent<Animator>().Play("ScoreAnimation", 0 , 0);
               
        }else
        if (Vector3.Distance(transform.position, startingPoint) > 110f)
        {
            levelScore++;
            spake.text = "Great!";
            spake.GetComponent<Animator>().Play("ScoreAnimation", 0 , 0);
           
        }else
        if (Vector3.Distance(transform.position , startingPoint) > MISS_DISTANCE)
        {
            levelScore++;
            spake.text = "Good!";
            spake.GetComponent<Animator>().Play("ScoreAnimation", 0 , 0);
           
        }

    }

    void ScoreAdd() {
        timeScore++;
        // Reschedules itself every second, so the time score keeps rising from FirstMat onward.
        Invoke("ScoreAdd", 1.0f);
    }

}
