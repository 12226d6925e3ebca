/// <summary>
/// One map entry of the name lists: a ';' separated line whose first seven fields are the folder,
/// the file name, four describing texts and the checksum.
/// </summary>
public class ListingItem
{
    public string FolderPath;

    public string FileName;

    public string Category;

    public string Comment;

    public string Author;

    public string Created;

    public string Checksum;

    public ListingItem(string line)
    {
        string[] fields = line.Split(';');
        FolderPath = fields[0];
        FileName = fields[1];
        Category = fields[2];
        Comment = fields[3];
        Author = fields[4];
        Created = fields[5];
        Checksum = fields[6];
    }
}
