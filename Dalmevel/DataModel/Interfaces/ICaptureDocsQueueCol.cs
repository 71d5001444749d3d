namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// This is an untyped collection: Add, Insert and Get use object, so callers cast results
    /// themselves. Add, Insert and Remove report success as a bool, and Remove takes an int
    /// position.
    /// </summary>
    public interface ICaptureDocsQueueCol
    {
        int Count
        {
            get;
        }

        #region CreateNew And Copy Current

        /// <summary>
        /// Adds the specified object.
        /// </summary>
        /// <param name="newObject">The object.</param>
        /// <returns></returns>
        bool Add(object newObject);


        /// <summary>
        /// Sets object at specified index.
        /// </summary>
        /// <param name="insertAtIndex">The insert at index.</param>
        /// <param name="newObject">The object.</param>
        /// <returns></returns>
        bool Insert(int insertAtIndex, object newObject);
        #endregion

        #region Delete
        /// <summary>
        /// Removes a record with the index key.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        bool Remove(int index);
        #endregion

        #region Get
        /// <summary>
        /// Retrieves the object at the index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        object Get(int index);
        #endregion

        #region Initialise
        /// <summary>
        /// Initialises the collection.
        /// </summary>
        void Initialise();
        #endregion
    }
}
