using UnityEngine;
using UnityEngine.UI;


public class GridLayoutGroupAutoAdaptHeight : MonoBehaviour
{

    private GridLayoutGroup grid;//网格布局组件
    private RectTransform rectTransform;//矩形变换
    void Awake()
    {
        //获取引用
        grid = GetComponent<GridLayoutGroup>();
        rectTransform = grid.GetComponent<RectTransform>();
    }


    // Use this for initialization
    void Start()
    {
        //默认一行
        SetGridHeight(1);
    }
    /// <summary>
    /// 设置高度
    /// </summary>
    /// <param name="num">每行显示个数</param>
    public void SetGridHeight(int num)
    {
        // (count + num - 1) / num is integer ceiling division, giving the row count: 7 children at
        // 3 per row make 3 rows. num must be positive or this divides by zero.
        int count = this.transform.childCount;//子对象的数量
        //计算高度
        float height =
            ((count + num - 1) / num) * grid.cellSize.y +//内容高度
            3;//偏移量
        height += (((count + num - 1) / num - 1) * grid.spacing.y); //内容间隔高度
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);//设置当前高度
    }
}
