/*
 * Contract for restyling a control from attribute name/value pairs, a list of ControlAttribute,
 * and an image folder path. Personal style images can be added as objects or built from a
 * style-file attribute, then looked up by image name.
 */
using System;
using System.Collections.Generic;

namespace GarveTec.Controls
{
    public interface IRestyleControl
    {
        void SetPropertyLayout( string attrName, string attrValue, string path_images);
        void SetControlAttributes( List<ControlAttribute> ControlAttributes);
        void InsertPersonalStyleImageFromStyleFile(string attrName, string attrValue, string path_images);
        void AddPersonalStyleImage( PersonalStyleImage personalStyleImage);
        PersonalStyleImage GetPersonalStyleImagePath(string image_name);
        void SetRestyleInformation( Boolean isAxone4, string path_images);
    }
}
