namespace App.Card
{
    /// <summary>
    /// The data source of an emulated PIV card.
    /// </summary>
    public class CardDataSource
    {
    }
}
