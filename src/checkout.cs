/*
 * Pages through the checkout table sprites. Both directions wrap, so Next on the last page shows
 * page 0 and Prev on page 0 shows the last page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

//This class scrolls through the pages of the checkout table.
public class checkout : MonoBehaviour {
    public int index;
    public Image checkoutTable;
    public List<Sprite> table;

    void Awake()
    {
        index = 0;
    }

    public void nextPage()
    {
        index++;
        if(index >= table.Count)
        {
            index = 0;
        }
        checkoutTable.sprite = table[index];
    }

    public void prevPage()
    {
        index--;
        if (index < 0)
        {
            index = table.Count-1;
        }
        checkoutTable.sprite = table[index];
    }
}
