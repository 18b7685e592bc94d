namespace SOLRALOR.Q7.Base
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// Глобальний параметр конфігурації.
    /// </summary>
    public interface ProviderContext
    {
        /// <summary>
        /// Список двох-символьних кодів мов, що є підтримуваними даним VerificatorQ7 
        /// </summary>
        string[] TwoLetterISOLanguageNames { get; }

        /// <summary>
        /// Додаткові налаштування
        /// </summary>
        Dictionary<string, string> ExtraSettings { get;}

            /// <summary>
        /// Підтримувані рядки з'єднання з базою даних
        /// </summary>
        string[] ConnectionStrings { get; }

        /// <summary>
        /// Culture formatting used for values in this context.
        /// </summary>
        IFormatProvider FormatProvider { get; }

        /// <summary>
        /// Перекладає окреме значення властивостей об'єктів конфігурації
        /// </summary>
        /// <param name="dataObject">Об'єкт (запис) в якому знаходиться міняється властивість, об'єкт повинен бути активний для визначення джерела перекладів</param>
        /// <param name="targetPropertyName">Назва властивості, значення якої має бути перекладено</param>
        /// <param name="sourceValue">Значення мовою за замовчуванням</param>
        /// <returns>Перекладене значення або null, якщо переклад не знайдено</returns>
        string TranslateProperty(object dataObject, string targetPropertyName, object sourceValue);

    }
}
