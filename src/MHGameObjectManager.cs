using UnityEngine;

public static class MHGameObjectManager
{
    /// <summary>
    /// The first object whose 2D collider is under the screen point, or null.
    /// </summary>
    public static GameObject GetClickedObject2D(Vector2 vPoint, Camera camera)
    {
        RaycastHit2D[] hit2DAll = Physics2D.RaycastAll(camera.ScreenToWorldPoint(vPoint), Vector2.zero, 0);
        if (hit2DAll.Length == 0)
        {
            return null;
        }
        return hit2DAll[0].collider.gameObject;
    }

    /// <summary>
    /// The first child whose name contains the text, or null.
    /// </summary>
    public static GameObject GetFirstChildToHaveString(GameObject goParent, string strText)
    {
        for (int i = 0; i < goParent.transform.childCount; i++)
        {
            Transform transChild = goParent.transform.GetChild(i);
            if (transChild.name.Contains(strText))
            {
                return transChild.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Hides every child of the parent but the one of that name.
    /// </summary>
    public static void ChildDisable(GameObject goParent, string strName)
    {
        for (int i = 0; i < goParent.transform.childCount; i++)
        {
            Transform transChild = goParent.transform.GetChild(i);
            if (!transChild.name.Equals(strName))
            {
                transChild.gameObject.SetActive(false);
            }
        }
    }
}
