/*
 * Drives the shop panel. On start it fills each item's title, cash and price labels from the
 * ShopItem table and highlights the selected entry. Button presses are routed through OnPress and
 * OnRelease by game object name. Selecting an item stores its index in a static field, which
 * BuyItem later uses to pick the store SKU. InAppPurchaseSucceed(n) credits the Cash of ShopItem
 * table row n.
 */
using UnityEngine;

public class UIShop : GUIEventManagerSingleTone<UIShop>
{
    public GameObject root;
    public GameObject[] Items;


	// Use this for initialization
	void Start ()
    {
        SetLabelAll();
        OnSelectItem(s_selectItem);
	}

    public override void OnPress(GameObject gui)
    {
        if (gui.name.Equals("Button(ShopClose)"))
        {
            OpenShop(false);
        }
        else if (gui.name.Contains("Item_"))
        {            
            // A button named Item_3 splits to "Item" and "3", parses to 3 and selects index 2, so
            // button names count from 1 while indices count from 0. A name with no number after
            // the underscore makes int.Parse throw.
            string[] name = gui.name.Split('_');
            int n = int.Parse( name[1] );
            OnSelectItem(n-1);            
        }        
    }

    public override void OnRelease(GameObject gui)
    {
        if (gui.name.Equals("Button(ShopBuy)"))
        {
            BuyItem( s_selectItem );
        }
        
    }

    public void OpenShop(bool bActive)
    {
        if (root != null)
        {
            root.SetActive(bActive);
        }
    }

    /// <summary>
    /// Static, so the selection survives the panel being destroyed and recreated and is shared by
    /// every UIShop; it starts at index 2.
    /// </summary>
    static int s_selectItem = 2;

    private void OnSelectItem(int n)
    {
        if ( Items == null )
        {
            return;
        }


        for (int i = 0; i < Items.Length; ++i)
        {
            GameObject obj = Items[i];
            if (obj != null )
            {                
                Transform trn = obj.transform.FindChild("Select(Bar)");
                if (trn != null)
                {
                    if (i == n)
                    {
                        // The index is only recorded when that item has a Select(Bar) child. An
                        // out-of-range n turns every bar off and leaves the stored index
                        // unchanged.
                        s_selectItem = i;
                        trn.gameObject.SetActive(true);
                    }
                    else
                    {
                        trn.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    
    private void SetLabelAll()
    {
        if (Items == null)
        {
            return;
        }

        for (int i = 0; i < Items.Length; ++i)
        {
            GameObject obj = Items[i];
            if (obj != null)
            {
                UILabel title = obj.transform.FindChild("Label(Title)").GetComponent<UILabel>();
                UILabel cash = obj.transform.FindChild("Label(Cash)").GetComponent<UILabel>();
                UILabel price = obj.transform.FindChild("Label(Price)").GetComponent<UILabel>();
                
                ShopItem item = XMLTable<int, ShopItem>.Instance.FindData(i);
                if (item != null)
                {
                    title.text = item.title;
                    // Formats with thousands separators and two decimals, so 1234.5 becomes
                    // 1,234.50.
                    cash.text = string.Format("{0:#,##0.00}", item.Cash);
                    price.text = item.price;
                }   
            }
        }
    }




    public void BuyItem(int n)
    {
        SaveUserTable.GetData().Debug_TotalShopTryCash++;
        Debug.LogWarning("인앱결재요청:" + GoogleIABEventListener.skus[n]);
        // Item i shows the labels of table row i but buys skus[i], so the skus array and the
        // ShopItem table must list items in the same order.
        GoogleIAB.purchaseProduct(GoogleIABEventListener.skus[n], "payload that gets stored and returned");
        if (GoogleAnalyticsV3.getInstance() != null)
        {
            GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
                .SetEventCategory("InApp")
                .SetEventAction("Try")
                );
        }
        // No credits are added here; only InAppPurchaseSucceed deposits cash.
        OpenShop(false);
    }

    public void InAppPurchaseSucceed( int n )
    {
        // Returns without crediting when no SlotCallback exists; an index with no table row is
        // likewise ignored.
        if (SlotCallback.Instance == null)
        {
            return;
        }
        
        ShopItem item = XMLTable<int, ShopItem>.Instance.FindData(n);
        
        if (item != null)
        {
            SlotCallback.Instance.GetCredits().depositCredits(item.Cash);
            SaveUserTable.GetData().Debug_TotalShopBuyCash++;
            // Saving right after the deposit keeps the stored balance in step with the credited
            // cash.
            SlotCallback.Instance.SaveSlotMachine();
            Debug.LogError("인앱결재완료:" + item.Cash);            
            if (GoogleAnalyticsV3.getInstance() != null)
            {
                GoogleAnalyticsV3.getInstance().LogEvent(new EventHitBuilder()
                    .SetEventCategory("InApp")
                    .SetEventAction("Succeed")
                    .SetEventValue(item.Cash)
                );
            }
        }
    }


}
