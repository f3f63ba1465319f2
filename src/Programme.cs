/// <summary>
/// Une ligne du plan du destructor : son numero, son niveau (0 tant qu'il n'est pas donne), la
/// valeur de chaque colonne (0 libre, 1 bloc, 6 bronze, 7 argent, 8 or) et si elle est active.
/// </summary>
public class Programme
{
    private int numLine;
    private int numNiveau = 0;
    private int col1, col2, col3, col4, col5;
    private bool lineActive;

    public void setNumLine(int numLine)
    {
        this.numLine = numLine;
    }

    public void setNumNiveau(int numNiveau)
    {
        this.numNiveau = numNiveau;
    }

    public int getNumNiveau()
    {
        return this.numNiveau;
    }

    public void setCol1(int col) { this.col1 = col; }
    public void setCol2(int col) { this.col2 = col; }
    public void setCol3(int col) { this.col3 = col; }
    public void setCol4(int col) { this.col4 = col; }
    public void setCol5(int col) { this.col5 = col; }

    public int getCol1() { return this.col1; }
    public int getCol2() { return this.col2; }
    public int getCol3() { return this.col3; }
    public int getCol4() { return this.col4; }
    public int getCol5() { return this.col5; }

    public void setLineActive(bool lineActive)
    {
        this.lineActive = lineActive;
    }

    public bool isLineActive()
    {
        return this.lineActive;
    }
}
