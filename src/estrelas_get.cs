/*
 * On Start, reads from the universal object the number of stars collected in the current level and
 * fires the matching animator trigger for one, two or three stars. Any other count, including
 * zero, is only written to the log.
 */
using UnityEngine;

public class estrelas_get : MonoBehaviour {

    GameObject universalHolder;
    universal universalScript;
    Animator animator;
    int estrelas;
	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        universalHolder = GameObject.Find("UniversalHolder");
        universalScript = (universal)universalHolder.GetComponent(typeof(universal));
        estrelas = universalScript.TellPoints();
        switch (estrelas) {
            case 3:
                animator.SetTrigger("three_star");
                break;
            case 2:
                animator.SetTrigger("two_star");
                break;
            case 1:
                animator.SetTrigger("one_star");
                break;
            default:
                Debug.Log(estrelas.ToString());
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
