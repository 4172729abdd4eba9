/*
 * Two plain data holders made only of auto-properties, with no logic.
 */
using System;

namespace BriraLin.RAC.ExtensionService.Core.Data
{
 /// <summary>
 /// Holds figures for one document, such as size, layer and component counts and area, along with
 /// an operation time.
 /// </summary>
 public class ProjectBehaviorInfo
  {
   public int Id
    {
     get;set;
    }
   public string DocName
    {
     get;set;
    }
   public long Size
    {
     get;set;
    }
   public int LayerCount
    {
     get;set;
    }
   public string QdDeLib
    {
     get;set;
    }
   public int ComponentCount
    {
     get;set;
    }
   public double Area
    {
     get;set;
    }
   public DateTime OperationDate
    {
     get;set;
    }
  }
 /// <summary>
 /// Pairs a result type with free-text detail.
 /// </summary>
 public class ClientRequestResult
  {
   public ClientRequestResultType ResultType
    {
     get;set;
    }
   public string ResultInfo
    {
     get;set;
    }
  }
}
