/*
 * Provides a process-wide slot for a writing transaction and the identity of LabelObserver.
 * LabelObserver is a Revit dynamic model updater that runs with annotation-and-tag priority.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ExtensionModules;
using liNear.Revit.Common.DataStorage.SharedParameters;
using liNear.Revit.CommonWrapper.DataStorage;
using liNear.Revit.CommonWrapper.Utils;
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Resources;

class GlobalWritingTransactionHelper
{
    public static GlobalWritingTransaction globalTrans;
}

partial class LabelObserver : IUpdater
{
    public LabelObserver(AddInId id)
    {
        // These fields are static, so each new LabelObserver replaces the ids that every instance
        // reports.
        appId_ = id;
        // The updater id combines the add-in id with a fixed GUID, so it stays the same across
        // sessions.
        updaterId_ = new UpdaterId(id, new Guid("E36CE1C1-D63B-4AC6-84AC-7BE03AEB8907"));
    }
    public string GetAdditionalInformation()
    {
        return "Northwind Software";
    }

    public ChangePriority GetChangePriority()
    {
        return ChangePriority.AnnotationsAndTags;
    }

    public UpdaterId GetUpdaterId()
    {
        return updaterId_;
    }

    public string GetUpdaterName()
    {
        return "LabelObserver";
    }

    static AddInId appId_;
    static UpdaterId updaterId_;
}
