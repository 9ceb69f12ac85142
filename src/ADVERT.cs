using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Advert : MonoBehaviour {
	public List<Sprite> advertLogo;
	public List<string> url;
	public int index;
    void Awake()
    {
        // Starting one below the end makes the first OnEnable wrap to 0. With 3 logos, index goes
        // 2 → 3 → 0.
        index = advertLogo.Count - 1;
    }

    void OnEnable()
    {
        index += 1;
        if (index >= advertLogo.Count)
        {
            index = 0;
        }

        // This needs at least one logo, and url must line up with advertLogo entry for entry.
        GetComponent<Image>().sprite = advertLogo[index];
    }

    public void goToSite()
    {
        Application.OpenURL(url[index]);
    }

    public void SideChange() {
        StartCoroutine(AdChange());
    }

    IEnumerator AdChange() {
        yield return new WaitForSeconds(0.2f);
        // Moves on to the next logo as OnEnable does, wrapping, so the url stays with the logo shown.
        OnEnable();
    }
}
