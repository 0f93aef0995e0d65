/*
 * Zero-based page arithmetic over a total item count and a page size. GetPageStart clamps pages
 * past the last one, so with total 25 and size 10, page 5 starts at 20. GetPageNumber maps a start
 * index back to a page, for example 25 to 2.
 */
using System;

namespace Obsaro.Util
{
   public class PagingCalculator
   {
      public int PageSize { get; set; }
      public int TotalSize { get; set; }

      public PagingCalculator(int pageSize, int totalSize)
      {
         PageSize = pageSize;
         TotalSize = totalSize;
      }

      public int GetMaxPageNumber()
      {
         // Zero-based last page index. Total 25 with page size 10 gives 2; total 20 gives 1.
         // A PageSize of 0 throws DivideByZeroException.
         return decimal.ToInt32(Math.Floor(Math.Max(TotalSize - 1, 0) / (decimal)PageSize));
      }

      public int GetPageStart(int pageNumber)
      {
         // Clamped only from above, to the last page index.
         pageNumber = pageNumber <= GetMaxPageNumber() ? pageNumber : GetMaxPageNumber();
         return (pageNumber) * PageSize;
      }

      public int GetPageNumber(int pageStart)
      {
         return decimal.ToInt32(Math.Floor(pageStart / (decimal)PageSize));

      }

      public int GetLastPageStart()
      {
         return GetPageStart(GetMaxPageNumber());
      }
   }
}
