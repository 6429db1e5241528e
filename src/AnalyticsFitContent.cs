using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnalyticsFitContent : MonoBehaviour
{
    public int rows; //số hàng
    public int cols; //số cột

    public GameObject inputFieldPrefab;

    private List<GameObject> listPercent = new List<GameObject>();

    void Awake()
    {
        RectTransform listINP = gameObject.GetComponent<RectTransform>();
        // Cell size comes from this rect at Awake: 400x200 with 1 row and 4 cols gives 100x200
        // cells.
        GridLayoutGroup grid = gameObject.GetComponent<GridLayoutGroup>();
        //Chia nhỏ content ra thành kích thước từ mỗi cell
        grid.cellSize = new Vector2(listINP.rect.width / cols, listINP.rect.height / rows);

        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < cols; j++)
            {
                var inputField = Instantiate(inputFieldPrefab) as GameObject;
                // Passing false keeps the prefab's local layout instead of its world position.
                inputField.transform.SetParent(gameObject.transform, false);
                listPercent.Add(inputField);
            }
        }
    }

    /// <summary>
    /// Needs at least four cells and one number per cell; shorter lists throw.
    /// </summary>
    public void SetPercent(List<int> listPercentNumber)
    {
        listPercent[0].GetComponent<AnalyticColumn>().setPercentText("A");
        listPercent[1].GetComponent<AnalyticColumn>().setPercentText("B");
        listPercent[2].GetComponent<AnalyticColumn>().setPercentText("C");
        listPercent[3].GetComponent<AnalyticColumn>().setPercentText("D");
        for (int i = 0; i < listPercent.Count; i++)
        {
            listPercent[i].GetComponent<AnalyticColumn>().setPercent(listPercentNumber[i]);
        }
    }
}
