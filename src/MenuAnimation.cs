/*
 * Plays the menu intro as a timed sequence, one step per second: T, M and B slide, each with a
 * particle effect and metal sound, then Scaleable grows and moves aside as the background fades,
 * and CycleObj appears.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class MenuAnimation : MonoBehaviour {
    public Image bgImage, M, T, B, DownHill;

    public GameObject Scaleable,CycleObj;
    public GameObject[] partical;

    void Start ()
    {
        StartCoroutine(Animation());
    }

    IEnumerator Animation()
    {
        // SetAutoKill(false) keeps these tweens alive after they finish rather than letting
        // DOTween discard them.
        T.transform.DOLocalMoveY(5, 1).SetEase(Ease.Linear).SetAutoKill(false).Play();
        yield return new WaitForSeconds(1);
        M.transform.DOLocalMoveX(-40, 1).SetEase(Ease.Linear).SetAutoKill(false).Play();
        partical[0].SetActive(true);
        // This first sound comes after a one-second wait, by which time a SoundManager in the
        // scene has run Start and set its instance.
        SoundManager._instent.PlayMetalSound();
        yield return new WaitForSeconds(1);
        B.transform.DOLocalMoveX(10, 1).SetEase(Ease.Linear).SetAutoKill(false).Play();
        partical[1].SetActive(true);
        SoundManager._instent.PlayMetalSound();
        yield return new WaitForSeconds(1);
        Scaleable.transform.DOScale(new Vector3(3, 3, 3), 1);
        partical[2].SetActive(true);
        SoundManager._instent.PlayMetalSound();
        yield return new WaitForSeconds(1);
        Scaleable.transform.DOLocalMove(new Vector3(-300, 250, 0), 1);
        bgImage.DOFade(0, 1);
        yield return new WaitForSeconds(1);
        CycleObj.SetActive(true);
    }
}
