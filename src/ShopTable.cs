/*
 * Shop entries come from an XML-backed table keyed by int; Cash parses the cash string on each
 * read.
 */
using UnityEngine;

public class ShopItem
{
	public int index = 0;
	public string cash = "900000";
	public string price = "$19.99";
	public string title = "600,000 +    [F2E14A]50% FREE[-] = 900,000";
	
	public int Cash
	{
		get { return int.Parse(cash); }
	}
}

public class ShopTable : XMLTable<int, ShopItem>
{
}
