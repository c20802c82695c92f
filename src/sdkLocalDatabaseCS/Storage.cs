using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using LocalDatabaseSample.Model;

namespace sdkLocalDatabaseCS
{
    public class Storage
    {
        int categoriesListPickerIndex;
        /// <summary>
        /// Becomes true on the first categoriesListPickerSetIndex call, and no method here sets it
        /// back to false.
        /// </summary>
        bool classSelected = false;
        ToDoItem item;
        /// <summary>
        /// Taken when the Storage instance is created, not each time it is read, so it can fall
        /// behind if the app stays open past midnight.
        /// </summary>
        DateTime datePickerDate = DateTime.Today.Date;
        ExamItem examItem;

        public bool GetClassSelected()
        {
            return this.classSelected;
        }

        public int categoriesListPickerGetIndex()
        {
            return this.categoriesListPickerIndex;
        }

        public void categoriesListPickerSetIndex(int index)
        {
            this.categoriesListPickerIndex = index;
            classSelected = true;
        }

        public DateTime datePickerDateGet()
        {
            return this.datePickerDate;
        }

        public void datePickerDateSet(DateTime date)
        {
            this.datePickerDate = date;
        }

        public ToDoItem GetToDoItem()
        {
            return item;
        }

        public void SetToDoItem(ToDoItem _item)
        {
            item = _item;
        }

        public ExamItem GetExamItem()
        {
            return examItem;
        }

        public void SetExamItem(ExamItem _examItem)
        {
            examItem = _examItem;
        }
    }
}
