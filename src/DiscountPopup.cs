/*
 * Popup that shows its close button five seconds after starting, sends the discount button to the
 * unlock-all-cars purchase and hides itself on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountPopup : MonoBehaviour
{
    public GameObject closeBtn;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("EnableCloseBtn", 5f);
    }

    void EnableCloseBtn()
    {
        closeBtn.SetActive(true);
    }
    public void DiscountBtnClicked()
    {
        IAPManager.Instance.BuyUnlockAllCars();
    }
    public void CloseBtnClicked()
    {
        this.gameObject.SetActive(false);
    }

}
