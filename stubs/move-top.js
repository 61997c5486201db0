/* Stand-in for move-top.js, which no registry serves: $.fn.UItoTop shows the layout's #toTop link
   once the page is scrolled down, and scrolls back to the top when it is clicked. */
(function ($) {
    $.fn.UItoTop = function (options) {
        var settings = $.extend({ scrollSpeed: 1200, easingType: 'linear', inDelay: 600, outDelay: 400 }, options);
        var toTop = $('#toTop').hide();
        toTop.click(function (event) {
            event.preventDefault();
            $('html, body').animate({ scrollTop: 0 }, settings.scrollSpeed, settings.easingType);
        });
        $(window).scroll(function () {
            if ($(window).scrollTop() > 100) {
                toTop.fadeIn(settings.inDelay);
            } else {
                toTop.fadeOut(settings.outDelay);
            }
        });
        return this;
    };
})(jQuery);
