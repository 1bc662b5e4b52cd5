/*
 * Shows the number chosen on an item slider and, for a positive unit price, the total cost,
 * refreshing both every frame; CloseSellDrop removes the whole window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Items_Slider : MonoBehaviour
{
    public Slider itemsSlider;
    public Text countItems;
    public Text countMoney;

    public int priceItem;

    private void Update()
    {
        countItems.text = "" + (int)itemsSlider.value;

        if(priceItem > 0)
            countMoney.text = "<color=#C3AF41>" + (int)itemsSlider.value * priceItem + "</color> RU";
    }

    public void CloseSellDrop()
    {
        Destroy(transform.parent.gameObject);
    }
}
