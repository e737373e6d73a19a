<tr id="ctl04_TodouhukenRow"><td><strong>СеНгХ{</strong><ul></ul></td></tr>
