/*
 * Per-piece data: a type index and a stack-order count used by TrashCol.
 */
using UnityEngine;

public class TrashData : MonoBehaviour {

    public int index;
    public int Trashcount;
}
