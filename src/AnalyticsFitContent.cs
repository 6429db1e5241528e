/*
 * Builds a rows by cols grid of prefab cells sized to fill this RectTransform, then gives them
 * labels A to D and percent values through each cell's AnalyticColumn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnalyticsFitContent : MonoBehaviour
{
    public int rows; //số hàng
    public int cols; //số cột

    public GameObject inputFieldPrefab;

    private List<GameObject> listColumn = new List<GameObject>();

    void Awake()
    {
        RectTransform rt = gameObject.GetComponent<RectTransform>();
        // Each cell gets an equal share of the rect: a 400 by 300 rect with 1 row and 4 columns
        // gives 100 by 300 cells.
        GridLayoutGroup grid = gameObject.GetComponent<GridLayoutGroup>();
        //Chia nhỏ content ra thành kích thước từ mỗi cell
        grid.cellSize = new Vector2(rt.rect.width / cols, rt.rect.height / rows);

        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < cols; j++)
            {
                var column = Instantiate(inputFieldPrefab);
                column.transform.SetParent(gameObject.transform, false);
                listColumn.Add(column);
            }
        }
    }

    /// <summary>
    /// Needs at least four cells, and a value in listPercentNumber for every cell, matched by
    /// index.
    /// </summary>
    public void SetPercent(List<int> listPercentNumber)
    {
        listColumn[0].GetComponent<AnalyticColumn>().setAnswerText("A");
        listColumn[1].GetComponent<AnalyticColumn>().setAnswerText("B");
        listColumn[2].GetComponent<AnalyticColumn>().setAnswerText("C");
        listColumn[3].GetComponent<AnalyticColumn>().setAnswerText("D");
        for (int i = 0; i < listColumn.Count; i++)
        {
            listColumn[i].GetComponent<AnalyticColumn>().setPercent(listPercentNumber[i]);
        }
    }
}
