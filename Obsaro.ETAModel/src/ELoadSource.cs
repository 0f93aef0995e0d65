namespace Obsaro.ETAModel
{
     /// <summary>
     /// Load is 0 and so is the default value of a field of this type.
     /// </summary>
     public enum ELoadSource
     {
         Load,
         Source,
         // the names 027's panels use
         LoadSourceInvalid
     }
}
