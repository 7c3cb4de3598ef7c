/*
 * Keeps a fixed-size grid of strings mirrored in a text file under URL.localCachePath. The
 * constructor sizes the grid and loads it from the file, GetCell reads from memory, and every
 * SetCell rewrites the whole file. Each line is a row and single spaces separate the columns, so a
 * value that contains a space is read back as two cells.
 */
using System.Text;
using System.IO;

public class ConfigManager {
	private string filePath = string.Empty;
	public int cols = 15;
	public int rows = 100;
	FileStream m_kFS;
	string[,] cells;

	//read from file
	public ConfigManager(string fileName,int col,int row)
	{
		filePath = URL.localCachePath + fileName + ".txt";
		rows = row;
        cols = col;
		cells = new string[row, col];

        // The cache directory is made first because File.Open does not create missing folders.
        string path = Path.GetDirectoryName(filePath);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        Read();
	}
	public string[,] Cells
	{
		get { return cells; }
	}

	public int Rows
	{
		get { return rows; }
	}

	public int Cols
	{
		get { return cols; }
	}

	#region public interface
	void Read()
    {
        m_kFS = File.Open(filePath, FileMode.OpenOrCreate, FileAccess.Read);
        string line;
        int index;
        string[] values;
        StreamReader stream = new StreamReader(m_kFS, Encoding.UTF8);
        int linenum = 0;
        // Lines past the row count and tokens past the column count are dropped, and cells the
        // file doesn't reach stay null. An empty line gives one empty token, so that row's first
        // cell becomes an empty string.
        while ((line = stream.ReadLine()) != null)
        {
            if (linenum >= rows) break;
            values = line.Split(' ');

            for (index = 0; index < values.Length; index++)
            {
                if (index >= cols) { break; }

                cells[linenum, index] = values[index];
            }
            linenum++;
        }
        m_kFS.Close();
        m_kFS = null;
    }

    public void SetCell(int row, int col, string value)
    {
        cells[row, col] = value;
        Flush();
    }

    public string GetCell(int row, int col)
    {
        return cells[row, col];
    }

    void Flush()
    {
        StringBuilder strAll = new StringBuilder();

        for (int rowIndex = 0; rowIndex < rows; ++rowIndex)
        {
            string str = string.Empty;
            for (int colIndex = 0; colIndex < cols; colIndex++)
            {
                // A null cell adds nothing, so with cols 3 a row holding a, null, c is written as
                // "a  c".
                str += cells[rowIndex, colIndex] + (colIndex < cols - 1 ? " " : string.Empty);
            }
            strAll.Append(str + (rowIndex < rows - 1 ? "\r\n" : string.Empty));
        }
        byte[] b = Encoding.UTF8.GetBytes(strAll.ToString());
        // Truncate needs the file to exist; Read in the constructor has already opened it with
        // OpenOrCreate.
        m_kFS = File.Open(filePath, FileMode.Truncate, FileAccess.ReadWrite);
        m_kFS.Write(b, 0, b.Length);
        m_kFS.Flush();
        m_kFS.Close();
        m_kFS = null;
    }

	public void Close()
	{
        if (m_kFS != null)
        {
            m_kFS.Close();
        }
        m_kFS = null;
	}
	#endregion
}
