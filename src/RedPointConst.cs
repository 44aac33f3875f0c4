/*
 * Notification badge keys; ShortMan's key is Main's plus a dotted suffix.
 */
using UnityEngine;

public class RedPointConst
{
    //大厅红点
    public const string main = "Main";

    public const string ShortMan = "Main.ShortMan";
}
