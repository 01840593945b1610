/// <summary>
/// A range in a text vertex stream laid out as six vertices per character. Start 0 with length 3
/// covers 0 to 17 (18 vertices).
/// </summary>
public class Line
{
    private int _startVertexIndex;//起始顶点
    private int _endVertexIndex;//结束顶点
    private int _vertexCount;//文字数目

    /// <summary>
    /// 初始化行
    /// </summary>
    /// <param name="startVertexIndex">起始顶点</param>
    /// <param name="length">长度</param>
    public Line(int startVertexIndex,int length)
    {
        this._startVertexIndex = startVertexIndex;
        // Inclusive end index.
        this._endVertexIndex = length*6-1+startVertexIndex;
        this._vertexCount = length*6;

    }

    /// <summary>
    /// 起始顶点
    /// </summary>
    public int StartVertexIndex
    {
        get
        {
            return _startVertexIndex;
        }
    }

    /// <summary>
    /// 结束顶点
    /// </summary>
    public int EndVertexIndex
    {
        get
        {
            return _endVertexIndex;
        }
    }

    /// <summary>
    /// 文字数目
    /// </summary>
    public int VertexCount
    {
        get
        {
            return _vertexCount;
        }
    }
}
