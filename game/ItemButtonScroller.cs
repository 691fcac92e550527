/*
 * Shows a grid of image buttons, one per counted custom style in optionsSkin, inside a scrollable
 * IMGUI window, and reports taps by sending the item index to listener. Update reads touches and
 * mouse presses to pick an item, drag the list or fling it with decaying speed. OnGUI and DoWindow
 * lay out and draw the grid from the same scaled sizes. The two halves share scrollBarPosition,
 * windowRect and the grid counts, so hit-testing in Update relies on values computed by the
 * previous OnGUI pass. Input and drawing stop while AppController.isDialogue is set.
 */
using UnityEngine;

public class ItemButtonScroller : MonoBehaviour {

	/// <summary>
	/// Each counted custom style is one item's button look; the first style's background texture
	/// also sets the size of every item.
	/// </summary>
	public GUISkin optionsSkin;
    public GUIStyle rowSelectedStyle;
		
			public int lockerId;
	
	public int scrollerId;
    public enum ORIENTATION { VERTICAL,HORIZONTAL };
    public ORIENTATION orientation;
    public Vector2 windowPosition;
    public Vector2 windowSize;
    public Vector2 listPadding;
    public Vector2 buttonMargin;
    public Vector2 scrollBarPosition;
    /// <summary>
    /// Items per line across the scroll direction: columns when vertical, rows when horizontal.
    /// DoWindow turns 0 into 1.
    /// </summary>
    public int parallelItems = 1;
    /// <summary>
    /// Seconds a fling takes to slow from its release speed to zero.
    /// </summary>
    public float inertiaDuration = 0.75f;
    public float itemSizeFactor = 1.0f;
    public	GameObject[] subItemsArray;
	public	GameObject listener;
	public bool isItemsLock;
    int totalItems;
    /// <summary>
    /// -1 means no item is pending. A touch that begins on an item holds its index until the touch
    /// ends, is cancelled, leaves the list or moves more than 5 pixels in one frame.
    /// </summary>
    int selectedItemIndex = -1;
    float scrollVelocity;
    float timeTouchPhaseEnded;
    float previousDelta;
    /// <summary>
    /// Speed bucket of the latest drag frame, from -3 to 3. It is kept across frames and turned
    /// into the fling speed on release.
    /// </summary>
    int direction;
    /// <summary>
    /// Grid size set in DoWindow: x is columns, y is rows.
    /// </summary>
    Vector2 itemsIn_axis;
    Vector2 itemSize;
    Rect windowRect;
    Vector2 listVisibleInWindowSize;
    Rect rBtn, rLock;

	
void Start()
{

				// With isItemsLock, the last custom style is not counted as an item.
				if (isItemsLock) {
						totalItems = optionsSkin.customStyles.Length - 1;
				} else {
							totalItems = optionsSkin.customStyles.Length;	
					}
	
	// Size comes from the first style's texture, scaled by AppController and then by
	// itemSizeFactor. For example, a 200-pixel-wide texture with factor 0.5 gives getMWidth(200)
	// times 0.5.
	itemSize.x = AppController.getMWidth(optionsSkin.customStyles[0].normal.background.width);
                itemSize.y = AppController.getMHeight(optionsSkin.customStyles[0].normal.background.height);
                
                //Scale buttons
                itemSize.x = itemSize.x * this.itemSizeFactor;
                itemSize.y = itemSize.y * this.itemSizeFactor;
}
	// Update is called once per frame
	void Update () {
		// A mouse press selects at once, with no drag check. The click sound plays for any press,
		// inside the list or not. A touch also arrives as a press, so presses count only with no
		// touch, and not while a dialogue is up.
		if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && AppController.isDialogue==false)
        {
            bool insideList = IsTouchInsideList(Input.mousePosition);
			print(" IS TOUCH INCIDE ---- "+insideList);

            if (insideList)
            {
                this.selectedItemIndex = this.TouchToRowIndex(Input.mousePosition);
				 print(" SELECTED INDEX ---- "+selectedItemIndex);
				if (selectedItemIndex > -1)
					onItemClicked (selectedItemIndex);

            }
				if(AppController.isMusic)
				{
						AppController.ClickSound();
				}
        }

		if(AppController.isDialogue==false)
		{
        // With zero or several touches, only the fling from the last release keeps moving the list
        // this frame.
        if (Input.touchCount != 1)
        {
            this.selectedItemIndex = -1;

            if (scrollVelocity != 0.0f)
            {
                // t is the fraction of inertiaDuration since release. With 0.75 s, at 0.375 s
                // after release t is 0.5, so the list moves at half the release speed.
                float t = Time.time;
                t -= timeTouchPhaseEnded;
                t /= inertiaDuration;

                // Lerp clamps t to 0..1, so the speed eases to zero and never reverses.
                float currentVelocity = Mathf.Lerp(scrollVelocity, 0, t);

                if (orientation == ORIENTATION.VERTICAL)
                {
                    scrollBarPosition.y += currentVelocity * Time.deltaTime;
                }
                else
                {
                    // Horizontal movement is subtracted, the same sign the horizontal drag uses.
                    scrollBarPosition.x -= currentVelocity * Time.deltaTime;
                }

                // Once the full duration has passed, the fling is cleared and this block stops
                // running.
                if (t >= 1.0f)
                {
                    scrollVelocity = 0.0f;
                }
            }

            // Returning here skips the single-touch handling below.
            return;
        }
        //
        // Handle finger movements based on TouchPhase
        //
        Touch touch = Input.touches[0];
		// The test uses windowRect from the last OnGUI. Before the first OnGUI, or while a
		// dialogue hides the list, it keeps its previous value.
		bool isInside = IsTouchInsideList(touch.position);
        //When a touch has first been detected inside the list, record the starting position
        if (touch.phase == TouchPhase.Began && isInside)
        {
            this.selectedItemIndex = this.TouchToRowIndex(touch.position);
            previousDelta = 0;
            scrollVelocity = 0.0f;
        }
        //Deal with touch cancel when the phone receives unexpected events such as alarm or call, and with touches outside the list
        else if (touch.phase == TouchPhase.Canceled || !isInside)
        {
            this.selectedItemIndex = -1;
            previousDelta = 0;
        }
        //Determine if the touch is a moving touch
        else if (touch.phase == TouchPhase.Moved)
        {
                //
                //Handle drags 
                //
                if (orientation == ORIENTATION.VERTICAL)
                {
                    // A move of more than 5 pixels in one frame scrolls and turns the touch into a
                    // drag, so its release no longer selects. Smaller moves neither scroll nor
                    // cancel the selection.
                    if (touch.deltaPosition.y > 5.0f || touch.deltaPosition.y < -5.0f)
                    {
                        this.selectedItemIndex = -1;
                        previousDelta = touch.deltaPosition.y;
                        scrollBarPosition.y += touch.deltaPosition.y;
                    }
                    // The buckets are: 0 gives 0, below 20 gives 1, above 20 gives 2, above 70
                    // gives 3, and the same for negatives. For example, 12 gives 1, 45 gives 2 and
                    // -80 gives -3.
                    if (touch.deltaPosition.y == 0)
                    {
                        direction = 0;
                    }
                    if (touch.deltaPosition.y < 20)
                    {
                        if (touch.deltaPosition.y > 0)
                            direction = 1;
                    }
                    if (touch.deltaPosition.y > 20)
                    {
                        direction = 2;
                    }
                    if (touch.deltaPosition.y > 70)
                    {
                        direction = 3;
                    }


                    if (touch.deltaPosition.y < 0)
                    {
                        if (touch.deltaPosition.y > -20)
                            direction = -1;
                    }
                    if (touch.deltaPosition.y <= -20)
                    {
                        direction = -2;
                    }
                    if (touch.deltaPosition.y < -70)
                    {
                        direction = -3;
                    }
                }
                else
                {
                    // The same rules apply on x, but the scroll position moves opposite to the
                    // finger's delta.
                    if (touch.deltaPosition.x > 5.0f || touch.deltaPosition.x < -5.0f)
                    {
                        this.selectedItemIndex = -1;
                        previousDelta = touch.deltaPosition.x;
                        scrollBarPosition.x -= touch.deltaPosition.x;
                    }
                    if (touch.deltaPosition.x == 0)
                    {
                        direction = 0;
                    }
                    if (touch.deltaPosition.x < 20)
                    {
                        if (touch.deltaPosition.x > 0)
                            direction = 1;
                    }
                    if (touch.deltaPosition.x > 20)
                    {
                        direction = 2;
                    }
                    if (touch.deltaPosition.x > 70)
                    {
                        direction = 3;
                    }


                    if (touch.deltaPosition.x < 0)
                    {
                        if (touch.deltaPosition.x > -20)
                            direction = -1;
                    }
                    if (touch.deltaPosition.x <= -20)
                    {
                        direction = -2;
                    }
                    if (touch.deltaPosition.x < -70)
                    {
                        direction = -3;
                    }
                }
        }
        //When a touch has finished, check it's details
        else if (touch.phase == TouchPhase.Ended)
        {
                // A selection that survived to release is a tap, so it is reported and all drag
                // state is reset.
                if (selectedItemIndex > -1)
                {
                    Debug.Log("Player selected row " + selectedItemIndex);
					if( AppController.isMusic)
					{
							AppController.ClickSound();
					}
					onItemClicked(selectedItemIndex);
                    scrollVelocity = 0.0f;
                    previousDelta = 0;
                    direction = 0;
                    this.selectedItemIndex = -1;
                }
                else
                {
                    // A release after a drag becomes a fling. For example, direction 2 with a 0.02
                    // s frame gives 2 * 15 / 0.02 = 1500 units per second, decaying over
                    // inertiaDuration.
                    scrollVelocity = direction * 15 / touch.deltaTime;
                    timeTouchPhaseEnded = Time.time;
                }
        }
		}
	
	
}
// Make the GUI Scroll List window
    void OnGUI()
    {
	// While a dialogue is up, the list is not drawn and windowRect keeps its last value.
	if(!AppController.isDialogue)
	{
        //Modify window position based on scale
        windowRect = new Rect(AppController.getMWidth(windowPosition.x),
                              AppController.getMHeight(windowPosition.y),
                              AppController.getMWidth(windowSize.x),
                              AppController.getMHeight(windowSize.y));

        //Modify list position based on scale
        listVisibleInWindowSize = new Vector2(windowRect.width - 2.0f * AppController.getMWidth(listPadding.x),
                                             windowRect.height - 2.0f * AppController.getMHeight(listPadding.y));

        // scrollerId is the IMGUI window ID, so scrollers shown at the same time need different
        // values.
        GUI.Window(scrollerId, windowRect, DoWindow, string.Empty, rowSelectedStyle);
	}
    }

    // Window function that will produce the scroll list
    void DoWindow(int windowID)
    {
        // Please user BeginScrollView to create a viewable window and then user EndScrollView to end it.
        // Rect is used to hold item dimensions.  
        Rect scrollViewRect = new Rect(
                AppController.getMWidth(listPadding.x),
                AppController.getMHeight(listPadding.y),
                listVisibleInWindowSize.x,
                listVisibleInWindowSize.y);

        // This guards the division and modulo below against zero.
        if (parallelItems == 0)
            parallelItems = 1;

        int itemsRow = 0;
        int cX = 0;

        // Rows are rounded up. For example, 7 items with 3 per line give 3 lines.
        if ((totalItems % this.parallelItems) == 0)
        {
            itemsRow = (totalItems / this.parallelItems);
        }
        else
        {
            itemsRow = (totalItems / this.parallelItems) + 1;
        }

        // Horizontal lists put the lines along x as columns; vertical lists put them along y as
        // rows.
        if (this.orientation == ORIENTATION.HORIZONTAL)
        {
            this.itemsIn_axis.x = itemsRow;
            this.itemsIn_axis.y = this.parallelItems;
        }
        else
        {
            this.itemsIn_axis.x = this.parallelItems;
            this.itemsIn_axis.y = itemsRow;
        }

        Rect scrollingViewRect;
        Vector2 scrollingViewsize;

        // Content size is the cell count times item plus margin. For example, 3 rows of 100-high
        // items with a 20 margin give 360.
        scrollingViewsize.x = itemsIn_axis.x * (itemSize.x + AppController.getMWidth(this.buttonMargin.x));
        scrollingViewsize.y = itemsIn_axis.y * (itemSize.y + AppController.getMHeight(this.buttonMargin.y));

        scrollingViewRect = new Rect(0, 0, scrollingViewsize.x, scrollingViewsize.y);
        // The returned position is stored back, so drags and flings applied in Update feed into
        // the next draw.
        this.scrollBarPosition = GUI.BeginScrollView(scrollViewRect, this.scrollBarPosition, scrollingViewRect, false, false);

        // The first button starts one margin in from the content's top-left.
        rBtn = new Rect(AppController.getMWidth(buttonMargin.x), AppController.getMHeight(buttonMargin.y), itemSize.x, itemSize.y);

		
		if(isItemsLock)
				{
						rLock= new Rect(AppController.getMWidth(buttonMargin.x-40)+(rBtn.width/2),
								AppController.getMHeight(buttonMargin.y-60)+(rBtn.height/2),
								AppController.getMWidth (80),AppController.getMWidth (120));
		}
        for (int index = 0; index < totalItems; index++)
        {
        // Buttons are culled only horizontally, against the visible x range; every row is drawn.
        if (rBtn.xMax >= this.scrollBarPosition.x &&
                    rBtn.xMin <= this.scrollBarPosition.x + scrollViewRect.width )
                {
                    GUI.Button(rBtn, string.Empty, optionsSkin.customStyles[index]);
            }
            // Layout is row-major. With 3 columns, indices 0 and 1 step right, and index 2 wraps
            // back to the left margin one row down.
            cX = (int)(index % this.itemsIn_axis.x);

			if (cX < (itemsIn_axis.x - 1))
			{
				rBtn.x = rBtn.x + itemSize.x + AppController.getMWidth(buttonMargin.x);
						if(isItemsLock)
						{
								rLock.x = rLock.x + itemSize.x + AppController.getMWidth(buttonMargin.x);
						}
			}
			else
			{
				rBtn.x = AppController.getMWidth(buttonMargin.x);
				rBtn.y = rBtn.y + itemSize.y + AppController.getMHeight(buttonMargin.y);		
						if(isItemsLock)
						{
								rLock.x = AppController.getMWidth(buttonMargin.x-40)+(rBtn.width/2);
								rLock.y = rLock.y + itemSize.y + AppController.getMHeight(buttonMargin.y);
						}
			}
		}

        GUI.EndScrollView();
    }
	
	     #region Helpers 
    // Helper function to calculate which item the touch is being processed on
    int TouchToRowIndex(Vector2 touchPos)
    {
        int Row = -1;
        int col = -1;

        Vector2 offsetFromTopLeft;

        offsetFromTopLeft = touchPos;
        // Screen input has y up from the bottom, while GUI space has y down from the top, so y is
        // flipped before adding scroll and removing the window and padding offsets.
        offsetFromTopLeft.y = Screen.height - touchPos.y;
        offsetFromTopLeft.y += scrollBarPosition.y;
        offsetFromTopLeft.y -= AppController.getMHeight(windowPosition.y);
        offsetFromTopLeft.y -= AppController.getMHeight(listPadding.y);

        // For example, items 100 high with a 20 margin and an offset of 240 give row floor(240 /
        // 120) = 2.
        Row = Mathf.FloorToInt(offsetFromTopLeft.y / (itemSize.y + AppController.getMHeight(buttonMargin.y)));

        offsetFromTopLeft = touchPos;

        offsetFromTopLeft.x += scrollBarPosition.x;
        offsetFromTopLeft.x -= AppController.getMWidth(windowPosition.x);
        offsetFromTopLeft.x -= AppController.getMWidth(listPadding.x);

        col = Mathf.FloorToInt(offsetFromTopLeft.x / (itemSize.x + AppController.getMWidth(buttonMargin.x)));

        //Safeguard against clicking empty cell
        Row = Mathf.Min(Row, (int)(itemsIn_axis.y - 1));
        col = Mathf.Min(col, (int)(itemsIn_axis.x - 1));

        // Row-major index. For example, row 2, column 1 with 3 columns gives 7. An empty cell of
        // the last row gives -1.
        int index = Row * (int)itemsIn_axis.x + col;
        return index < totalItems ? index : -1;

    }
		
    //Helper function to check if the touch is inside the visible list
    bool IsTouchInsideList(Vector2 touchPos)
    {
        Vector2 convertedVector;

        if (orientation == ORIENTATION.VERTICAL)
        {
            // The y flip matches the GUI-space windowRect that OnGUI builds.
            convertedVector = new Vector2(touchPos.x, Screen.height - touchPos.y);
        }
        else
        {
            convertedVector = new Vector2(touchPos.x, Screen.height - touchPos.y);
        }

        // The hit area is the visible list inside the window's padding, not the whole window.
        return new Rect(AppController.getMWidth(listPadding.x) + windowRect.x , AppController.getMHeight(listPadding.y) + windowRect.y, listVisibleInWindowSize.x, listVisibleInWindowSize.y).Contains(convertedVector);
    }


    #endregion
	

    void onItemClicked(int itemIndex)
    {
		// listener must have a method named IndexRecieved taking an int, as
		// ScrollerCategoryListener does.
		listener.SendMessage ("IndexRecieved", itemIndex);

    }
	

}
