namespace SOLRALOR.Q7.Base
{
 /// <summary>
 /// Передає підсумкову кількість рядків, завантажених з джерела даних
 /// </summary>
    public delegate void LoadProgressDelegate(ProviderBase sender, long recordCount);

}
