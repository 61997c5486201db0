/* The site's menu script: on narrow screens, where style.css hides ul.nav, a click on a.toggleMenu shows or hides it. */
jQuery(function ($) {
    $('a.toggleMenu').click(function (event) {
        event.preventDefault();
        $('ul.nav').toggleClass('open');
    });
});
