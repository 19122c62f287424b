namespace Sage.Windows.Forms.CompositeControls {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Sage.Windows.Forms.AOF;

    /// <summary>
    /// The event handler delegate for selection event.
    /// </summary>
    /// <param name="sender">The object where the event handler is attached.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    /// <summary>
    /// Allows controls such as DataSetupGridControl or DataSingleRecordControl to look like a DataSetupListControl.
    /// </summary>
    public interface IDataList {

        /// <summary>
        /// Fires when the selected item is about to change.
        /// </summary>
        event CancelEventHandler SelectionChanging;

        /// <summary>
        /// Fires after the selected item has changed.
        /// </summary>
        event SelectionEventHandler SelectionChanged;

        /// <summary>
        /// Gets the data row currently selected.
        /// </summary>
        DataRow SelectedRow { get; }

        /// <summary>
        /// Select the specified row.
        /// </summary>
        /// <param name="row">The data row.</param>
        void SelectRow(DataRow row);

        /// <summary>
        /// Obtains the current number of rows in the control.
        /// </summary>
        /// <returns>The row count.</returns>
        long RowCount();
    }

    /// <summary>
    /// Allows a details control such as a DataSingleRecordControl to custom that it can handle the ability to delete items in the list control.
    /// </summary>
    public interface IDeleteRow {

        /// <summary>
        /// Determines if the selected row can be deleted.
        /// </summary>
        /// <param name="row">The data row.</param>
        /// <param name="reason">The outbound argument to be populated if error or issue in delete row.</param>
        /// <returns>true if the selected row can be deleted, false otherwise.</returns>
        bool CanDeleteRow(DataRow row, out string reason);

        /// <summary>
        /// Delete the specified row.
        /// </summary>
        /// <param name="row">The data row to be deleted.</param>
        void DeleteRow(DataRow row);
    }

    /// <summary>
    /// Allows a driver control such as a DataSetupListControl to control the previous row, next row and new row functions.
    /// </summary>
    public interface IDataManager {
        /// <summary>
        /// Obtains the data view.
        /// </summary>
        DataView ListDataView { get; }

        /// <summary>
        /// Informs what type of change was performed.
        /// </summary>
        DataChange LastDataChange { get; }
    }

    /// <summary>
    /// Allows the list control to re-navigate the list when the list container says so. Previous row and next row are handled automatically. 
    /// </summary>
    public interface IEditableList {
        /// <summary>
        /// Refresh the current list control.
        /// </summary>
        /// <param name="dataView">The data view currently in focus.</param>
        /// <param name="dataChanged">The type of data changed that triggers the refreshment.</param>
        void RefreshList(DataView dataView, DataChange dataChanged);
    }

    /// <summary>
    /// Allows details control SingleRecordEditControl (though must inherit this interface and use IEditableDetails as a cast) to customize the behavior of a new row.
    /// </summary>
    public interface INewRow {
        /// <summary>
        /// Determines if a new row can be created.
        /// </summary>
        /// <param name="reason">The outbound argument to be populated if error or issue in delete row.</param>
        /// <returns>true if a new row can be created, false otherwise.</returns>
        bool CanAddNewRow(out string reason);

        /// <summary>
        /// Adds a new data row.
        /// </summary>
        void AddNewRow();
    }

    /// <summary>
    /// Allows details control SingleRecordEditControl (though must inherit this interface and use IEditableDetails as a cast) to customize the behavior of a copy row.
    /// </summary>
    public interface ICopyRow {
        /// <summary>
        /// Determines if the selected row can be copied.
        /// </summary>
        /// <param name="row">The data row to be copied.</param>
        /// <param name="reason">The outbound argument to be populated if error or issue in delete row.</param>
        /// <returns>true if the selected row can be copied, false otherwise.</returns>
        bool CanCopyRow(DataRow row, out string reason);

        /// <summary>
        /// Copy the data row.
        /// </summary>
        /// <param name="row">The data row to be copied.</param>
        void CopyRow(DataRow row);
    }

    /// <summary>
    /// Allows details control such as a SingleRecordEditControl to identify itself as one that can display a data row, or a blank area it cannot.
    /// </summary>
    public interface IDetails {
        /// <summary>
        /// Display the current data row.
        /// </summary>
        /// <param name="row">The data row to be displayed in the details control.</param>
        void DisplayRow(DataRow row);

        /// <summary>
        /// Displays a blank details area.
        /// </summary>
        void DisplayBlank();
    }

    /// <summary>
    /// Allows details control such as a SingleRecordEditControl to customise its behaviour when managing entity objects
    /// in a DataSetupControl.
    /// </summary>
    public interface IEditableDetails {
        /// <summary>
        /// Fires when the controls indicates that changes have been made.
        /// </summary>
        event EventHandler DataChanged;

        /// <summary>
        /// Cancel the current changes.
        /// </summary>
        void CancelChanges();

        /// <summary>
        /// Determines if the data changes are valid for a save.
        /// </summary>
        /// <param name="data">The outbound data changes to be populated if valid.</param>
        /// <returns>true if the data is valid for a save, false otherwise.</returns>
        bool ValidateAndGetChanges(out object data);
    }

    /// <summary>
    /// Provides method that allows save functionality to managed object.
    /// </summary>
    public interface ISave {
        /// <summary>
        /// Save changes that been made to data.
        /// </summary>
        /// <param name="data">The data to be saved.</param>
        void SaveChanges(object data);
    }
}
