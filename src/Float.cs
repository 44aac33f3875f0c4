/*
 * A decimal number kept as its text, the counterpart of Int for numbers with a fraction; Int.ToFloat
 * makes one from an Int's digits.
 */
[System.Serializable]
public class Float
{
    public string Body = "0";

    public Float(string body)
    {
        Body = string.IsNullOrEmpty(body) ? "0" : body.Trim();
    }
}
