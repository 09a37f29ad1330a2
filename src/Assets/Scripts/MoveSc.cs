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
    private const float PLAYER_DISTANCE_SPAWN_STARTPOINT = 80f;

    private Material startMat;
    private Vector3 startingPoint;
    private Vector3 starTransform;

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

    private int intex = 0;
    private int timeScore;
    private int levelScore;
    private bool extraScore;
    private bool isTimeRun;


    // Use this for initialization
    void Start()
    {
        startMat = GetComponent<Renderer>().material;

        starTransform = transform.position;
        _rig = GetComponent<Rigidbody>();
        _rig.drag = 0.6f;

        start.onClick.AddListener(StartClick);





    }
    private void StartClick() {
        GetComponent<Animator>().enabled = true;
        text.text = string.Empty;
    }
    private void RunClick() {
        if (intex < mat.Count - 1) {
            intex++;
        }
        else {
            intex = 0;
        }

        gameObject.tag = tagest[intex];
        GetComponent<MeshRenderer>().material = mat[intex];

    }
    private void OpenNow() {
        intex = 0;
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
        GetComponent<MeshRenderer>().material = mat[intex];
        gameObject.tag = tagest[intex];
        start.onClick.AddListener(RunClick);
        _rig.drag = 0.5f;
        ScoreAdd();

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == gameObject.tag)
        {
            extraScore = true;

            startingPoint = transform.position;

        }else
        {
            GameDown();
             
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (extraScore == true)
        {
            if (other.tag != gameObject.tag)
            {
                PSDastance();
                extraScore = false;
            }
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (extraScore == true)
        {
            PSDastance();
        }
        extraScore = false;
    }

    private void GameDown()
    {
        if (!GetComponent<Renderer>().enabled) return;
        Transform ad = transform;
        GetComponent<Renderer>().enabled = false;
        Instantiate(posui , ad.position , Quaternion.identity);
        _rig.drag = 6;
        score_1.text = "坚持时间：" + timeScore;
        score_2.text = "有效穿越：" + levelScore;
        int score_sum = timeScore + levelScore*2;
        score_Add.text = "总分：" + score_sum;

        replay.onClick.AddListener(Replay);
        replay.GetComponent<RectTransform>().anchoredPosition = new Vector2(0 , 0);
    }

    private void PSDastance() {
        if (Vector3.Distance(transform.position, startingPoint) <= PLAYER_DISTANCE_SPAWN_STARTPOINT) {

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
        if (Vector3.Distance(transform.position , startingPoint) > PLAYER_DISTANCE_SPAWN_STARTPOINT)
        {
            levelScore++;
            spake.text = "Good!";
            spake.GetComponent<Animator>().Play("ScoreAnimation", 0 , 0);
           
        }

    }

    void ScoreAdd() {
        timeScore++;
        Invoke("ScoreAdd", 1.0f);
    }

}
