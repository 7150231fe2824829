/*
 * Runs a slideshow of GameObjects: StartSlideshow shows the first slide, and each NextPage hides
 * the current slide, shows the next one, records when it opened and plays its clip. Update
 * advances once maxShowTime has passed, and OnContinueButton advances early only for skippable
 * slides after minShowTime. After the last slide the container is hidden and onFinished is raised.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class IntroCutsceneScript : MonoBehaviour
{

    [System.Serializable]
    public class Slide
    {
        public GameObject slide;
        public AudioClip clip;
        [Tooltip("If can be skipped, click input will continue to next page after minShowTime. If cannot be skippd, will continue automatically after maxShowTime.")]
        public bool canBeSkipped = false;
        [Tooltip("If false, page will only continue when skipped via mouse click.")]
        public bool autoContinue = true;
        [Tooltip("Skippable pages can be skipped after this time.")]
        public float minShowTime = 1.0f;
        [Tooltip("All pages autocontinue after this time.")]
        public float maxShowTime = 4.0f;
    }


    public List<Slide> slides;

    [Tooltip("GameObject containing the slideshow and all its elements. Will be enable when slidshow begins.")]
    public GameObject container;

    public AudioSource audioSource;
    
    [Tooltip("Should this slideshow start when the game starts?") ]
    public bool showOnStart = false;

    public UnityEvent onFinished;

    /// <summary>
    /// -1 means no slide is shown; NextPage increments before it uses the index, so the first slide
    /// shown is index 0.
    /// </summary>
    int curPage = -1;

    float curPageOpenTime = -1.0f;

    bool isRunning = false;

    // Start is called before the first frame update
    void Start()
    {
        if (showOnStart)
        {
            StartSlideshow();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // isRunning guards the index, since curPage is -1 before the slideshow starts. A slide
        // opened at time 10.0 with maxShowTime 4 advances on the first frame after 14.0.
        if ( isRunning && curPageOpenTime+slides[curPage].maxShowTime < Time.time )
        {
            NextPage();
        }
    }

    public void StartSlideshow()
    {
        isRunning = true;
        container.SetActive(true);
        curPage = -1;
        NextPage();
    }

    public void StopSlideshow()
    {
        isRunning = false;
        container.SetActive(false);
        onFinished.Invoke();
    }



    void NextPage()
    {
        if ( curPage >= 0 )
        {
            slides[curPage].slide.SetActive(false);
        }
       
        curPage++;

        // Moving past the end stops the slideshow, which sets isRunning to false so Update no
        // longer indexes slides.
        if ( curPage >= slides.Count )
        {
            StopSlideshow();
        }
        else
        {

            slides[curPage].slide.SetActive(true);
            curPageOpenTime = Time.time;
            if (slides[curPage].clip != null)
            {
                audioSource.PlayOneShot(slides[curPage].clip);
            }
        }
    }

    public void OnContinueButton()
    {
        if ( slides[curPage].canBeSkipped && curPageOpenTime+slides[curPage].minShowTime < Time.time )
        {
            NextPage();
        }
    }

}
