namespace SOLRALOR.Q7.Base
{
    using System;

    /// <summary>
    /// Позначає властивість, значенням якої має бути посилання на провайдер типу singleton
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SingletonDataObjectReferenceAttribute : Attribute
    {
        /// <summary>
        /// Конструктор атрибуту
        /// </summary>
        public SingletonDataObjectReferenceAttribute()
        {
        }

    }
}
